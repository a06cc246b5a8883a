/*
 * A card that, once its slide to the centre finishes, starts a circle fade and loads the Battle
 * menu; clicking keeps the base behaviour.
 */
using UnityEngine.SceneManagement;

public class Advantage_Battle : AdvantageCard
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
            TheLevelLoader.UsingCirclefade();
            TheLevelLoader.LoadLevelWithAnimation(MenuName.Battle);
        }
    }

    public override void Clicking()
    {
        base.Clicking();

    }
}
