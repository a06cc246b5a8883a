/*
 * The boss stage's card moves like the others and, after its slide to the centre ends, uses the
 * circle fade to load the Battle menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Advantage_Boss : AdvantageCard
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
