/*
 * Switches the UI canvases in response to game state callbacks from GameStateDependency: main
 * menu, playing, level complete and level fail each leave only their own canvas of the four
 * active. Entering play also starts an endless pulsing scale tween on the target image, and the
 * reload button hands off to LevelManager to reset the scene.
 */
using System;
using System.Linq;
using DG.Tweening;
using EvraZo.GameStatesFactory;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Random = System.Random;


public class UIManager : GameStateDependency
{
    public GameObject MainMenuCanvas;
    public GameObject GamePlayCanvas;
    public GameObject StageCompleteCanvas;
    public GameObject StageFailCanvas;
    public GameObject TargetUIImage;
    public TextMeshProUGUI LevelNumberText;
    private string _levelStaticText = "Reach The Target!";
    

    public void Start()
    {
        base.Start();
    }


    #region GameStateCallbacks
    public override  void OnStateChangeCallback(GameStateFactory.GameStates state)
    {
        
    }

    public override  void OnStateChangeMainMenuCallback()
    {
        DisableAllCanvasesExceptGivenObject(MainMenuCanvas); 
    }

    public override void OnStateChangePlayingCallback()
    {
        DisableAllCanvasesExceptGivenObject(GamePlayCanvas);
        // DOScale animates to 1.2 over 1.5 seconds, and loops of -1 with Yoyo play it back and
        // forth forever.
        TargetUIImage.GetComponent<RectTransform>().DOScale(1.2f,1.5f).SetLoops(-1, LoopType.Yoyo );
    }
    
    public override void OnStateChangeLevelCompleteCallback()
    {
        DisableAllCanvasesExceptGivenObject(StageCompleteCanvas); 
    }
    
    public override  void OnStateChangeLevelFailCallback()
    {
        DisableAllCanvasesExceptGivenObject(StageFailCanvas); 
    }

    public override void OnStateChangeTableChanging()
    {
        
    }

    #endregion
    
    #region Custom Methods
    
    
    /// <summary>
    /// Each of the four canvases is active exactly when it is among the given objects; canvases not
    /// listed are turned off.
    /// </summary>
    void DisableAllCanvasesExceptGivenObject(params GameObject[] exceptionObjects)
    {
        MainMenuCanvas.gameObject.SetActive(exceptionObjects.Contains(MainMenuCanvas));
        GamePlayCanvas.gameObject.SetActive(exceptionObjects.Contains(GamePlayCanvas));
        StageCompleteCanvas.gameObject.SetActive(exceptionObjects.Contains(StageCompleteCanvas));
        StageFailCanvas.gameObject.SetActive(exceptionObjects.Contains(StageFailCanvas));
    }

    public void OnReloadButtonClicked()
    {
        LevelManager.Instance.ResetTheScene();
    }
    #endregion
}
