/*
 * A card that, once its slide to the centre finishes, loads the Event menu through the level
 * loader without choosing a fade style first.
 */
using UnityEngine.SceneManagement;

public class Advantage_Event : AdvantageCard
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
            TheLevelLoader.LoadLevelWithAnimation(MenuName.Event);
            
        }
    }

    public override void Clicking()
    {
        base.Clicking();
    }
}
