/*
 * Runs a timed power-up. Enter sets onPicante on the module manager and onAttack on the owner,
 * adds 2 to the controller's extra speed, shows the fire animation and smoke, plays power-up music
 * and enables the controller. Each Update rumbles the camera and flips the sprite tint. After 10
 * seconds it returns to the run state. Exit resets the tint and each flag and object Enter
 * changed. It switches back to runner music unless the game is over.
 */
using UnityEngine;

public class CharacterMovePicanteState: FSMState<Character>
{
    float timeElapsed;
    float colorTimeElapsed;
    float attackTime = 10;

    float colorChangeTime = 0.06f;

    public CharacterIsLandedDetector landedDetector;

    bool isRed;
    Color32 redColor = new Color32(251,105,105,255);
    Color32 normalColor = new Color32(255,255,255,255);

    public CharacterMovePicanteState()
    {

    }

    public override void Enter()
    {
        this.Owner.gameLogic.moduleManager.onPicante = true;
        this.Owner.controller.addOtherSpeed = 2;
        this.Owner.fireAnim.gameObject.SetActive(true);
        this.Owner.gameLogic.musicController.PlayPowerUpMusicAudioClip();

        this.Owner.onAttack = true;
        this.Owner.CreateExplotion();
        this.Owner.particleSystemSmoke.enableEmission = true;

        this.Owner.controller.enabled = true;
        this.Owner.audioWosh.clip = this.Owner.gritoChiliAudioClip;
        this.Owner.audioWosh.Play();

        this.landedDetector =this.Owner.controller.landedTrigger;

    }

    void Update()
    {
        this.Owner.gameLogic.gameCamera.DoRumble(4, 0.3f);
       
        timeElapsed += Time.deltaTime;
        colorTimeElapsed += Time.deltaTime;

        if(colorTimeElapsed >= colorChangeTime)
        {
            // Resetting to 0 instead of subtracting the step drops any overshoot. At 30 fps, about
            // 0.033 seconds per frame, the timer reaches 0.067 on the second frame, so the tint
            // flips every second frame.
            colorTimeElapsed = 0;
            isRed = !isRed;

            if (isRed)
            {
               this.Owner.anim.Sprite.color = redColor;
            }else
            {
                this.Owner.anim.Sprite.color = normalColor;
            }

        }


        if (timeElapsed > attackTime)
        {
            this.Owner.SetMoveRunState();
        }
    }


    public override void Execute()
    {

    }

    public override void Exit()
    {
        this.Owner.anim.Sprite.color = normalColor;
        this.Owner.gameLogic.moduleManager.onPicante = false;
        this.Owner.controller.addOtherSpeed = 0;
        this.Owner.fireAnim.gameObject.SetActive(false);
        this.Owner.onAttack = false;
        this.Owner.particleSystemSmoke.enableEmission = false;

        if(!this.Owner.gameLogic.isGameOver)
        {
            this.Owner.gameLogic.musicController.PlayRunnerMusicAudioClip();
        }
    }
}
