/*
 * A card that, when its slide to the centre ends, selects the crossfade transition and loads the
 * Pool menu; clicking uses the base behaviour.
 */
using UnityEngine.SceneManagement;

public class Advantage_Pool : AdvantageCard
{   
    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
        
        if(movingFinished)
        {            
            TheLevelLoader.UsingCrossfade();
            TheLevelLoader.LoadLevelWithAnimation(MenuName.Pool);
            
        }
    }
}
