using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

public partial class CoinMovement : MonoBehaviour
{
  private Coroutine cor_MoveToTarget;
  private Sequence movementTween;
  private Tween flipRotation;
  private Tween parabolicMovement;
  private Tween parabolicMovement2;

  public UnityAction ResetLocalScaleAction;
  [SerializeField] private ParticlePlayer moveToTargetParticle;


  #region MonoBehaviour

  private void Awake()
  {
  }

  private void Start()
  {
  }

  private void OnDestroy()
  {
    movementTween?.Kill();
    flipRotation?.Kill();
  }

  #endregion

  #region CoinMoveToTarget

  /// <summary>
  /// The movement of the coin towards a targe
  /// </summary>
  /// <param name="target">Coin target</param>
  /// <param name="duration">moving time of the coin to the target</param>
  /// <param name="delayTime">if there is a delay to start moving</param>
  /// <param name="coinDestroyDelay">Delay to destroy the coin</param>
  /// <param name="coinScaleMultiplier">The amount to enlarge the coin</param>
  /// <param name="spawnVirtualMoney">Virtual money to show increase in count</param>
  /// <param name="targetChange">If target is going to be changed during tween</param>
  /// <param name="rotateAround">If the coin will rotate aroun its x coordinate during its movement</param>
  /// <param name="collectAllCoins">If its collecting all the coins (for 3+ coins)</param>
  public void MoveToTargetPoint(Transform target, float duration, float delayTime, float coinDestroyDelay, float coinScaleMultiplier, bool spawnVirtualMoney = true, bool targetChange = true, bool collectAllCoins = false, bool rotateAround = false)
  {
    cor_MoveToTarget = StartCoroutine(COR_MoveToTargetPoint(target, duration, delayTime, spawnVirtualMoney, coinDestroyDelay, coinScaleMultiplier, targetChange, rotateAround, collectAllCoins));
  }

  /// <summary>
  /// The boards coin\d image gameobject to use as target point is coming as the parameter (target) for the movement of the coin 
  /// Coin mimik is done by two parabolical tweens. Coin Scale is done by a movement tween.
  /// Two flip rotation is for the mimik of a real coin movement.
  /// </summary>
  /// <param name="target">The target that the coin will go</param>
  /// <param name="duration">Duration time of the parabolic movement tween</param>
  /// <param name="delayTime">To start moving after delay time</param>
  /// <param name="spawnVirtualMoney">Charges for each coin movement's and its aim for score getting visiable to player </param>
  /// <param name="coinDestroyDelay">The last coin destroy delay, other coins are dependent to last coin.</param>
  /// <param name="coinScaleMultiplier">New coin size while going to targer</param>
  /// <param name="targetChange">checks if target is going to be changed during tween</param>
  /// <param name="rotateAround">If the coin will rotate aroun its x coordinate during its movement</param>
  /// <param name="collectAllCoins">If its collecting all the coins (for 3+ coins)</param>
  private IEnumerator COR_MoveToTargetPoint(Transform target, float duration, float delayTime, bool spawnVirtualMoney, float coinDestroyDelay, float coinScaleMultiplier, bool targetChange = true, bool rotateAround = false, bool collectAllCoins = false)
  {
    yield return new WaitForSeconds(delayTime);
    var canvasHolder = MBoxController.Instance.transform;
    transform.SetParent(UIController.instance.holderCoin);
    float flipTime = Random.Range(0.06f, 0.1f);
    int flipSide = Random.Range(0, 2);
    
    if (flipSide == 0)
      FlipRotate(new Vector3(360, 0, 0), FlipType.Right, duration - flipTime);
    else
      FlipRotate(new Vector3(360, 0, 0), FlipType.Left, duration - flipTime);

    if (rotateAround == false)
    {
      movementTween = DOTween.Sequence()
        .Append(transform.DOMove(target.position, duration).SetEase(Ease.InOutQuad).OnUpdate(() => target = targetChange ? target : null));

      DOVirtual.DelayedCall(movementTween.Duration() - flipTime, () => { MoneyAddingUIController.instance.uiCoinCount += 10; });
    }
    else
    {
      DOVirtual.DelayedCall(duration - flipTime, () => { MoneyAddingUIController.instance.uiCoinCount += 10; });

      movementTween = DOTween.Sequence().Append(
           transform.DOMove(canvasHolder.position, duration)
            .SetEase(Ease.OutExpo));

      movementTween.Join(transform.DORotate(new Vector3(-360, 80, -90), movementTween.Duration())
           .SetEase(Ease.Linear));
    }

    var coinScale = transform.localScale.x * coinScaleMultiplier;
    var newScale = new Vector3(coinScale, coinScale, coinScale);
    movementTween.Join(transform.DOScale(newScale, 0.3f).SetEase(Ease.InOutFlash));
    ScaleJump(1.3f);
    Vibrate();
    if (collectAllCoins == false)
    {
      yield return new WaitForSeconds(coinDestroyDelay);
      var moveToTargetParticlePlayer = Instantiate(moveToTargetParticle, MBoxController.Instance.transform);
      moveToTargetParticlePlayer.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
      Destroy(gameObject);
    }
  }

  /// <summary>
  /// Same as MoveToTargetPoint, but different calculations for tween's position assigments based on screen orientation
  /// </summary>
  /// <param name="target">The target that the coin will go</param>
  /// <param name="duration">Duration time of the parabolic movement tween</param>
  /// <param name="delayTime">To start moving after delay time</param>
  /// <param name="spawnVirtualMoney">Charges for each coin movement's and its aim for score getting visiable to player </param>
  /// <param name="coinDestroyDelay">The last coin destroy delay, other coins are dependent to last coin.</param>
  /// <param name="coinScaleMultiplier">New coin size while going to targer</param>
  /// <param name="targetChange">checks if target is going to be changed during tween</param>
  /// <param name="collectAllCoins">If its collecting all the coins (for 3+ coins)</param>
  public IEnumerator MoveToCenterOfTheScreen(Transform target, float duration, float delayTime, float coinDestroyDelay, float coinScaleMultiplier, bool spawnVirtualMoney = true, bool targetChange = true, bool collectAllCoins = false)
  {
    StartCoroutine(COR_MoveToCenterOfTheScreen(target, duration, delayTime, spawnVirtualMoney, coinDestroyDelay, coinScaleMultiplier, targetChange, collectAllCoins));
    yield return new WaitForSeconds(delayTime);
  }

  private IEnumerator COR_MoveToCenterOfTheScreen(Transform target, float duration, float delayTime, bool spawnVirtualMoney, float coinDestroyDelay, float coinScaleMultiplier, bool targetChange = true, bool collectAllCoins = false)
  {
    yield return new WaitForSeconds(delayTime);
    var canvasHolder = MBoxController.Instance.transform;
    transform.rotation = MBoxController.Instance.transform.rotation;
    transform.SetParent(canvasHolder);
    Vector3 coinVector3FinalPos;
    if (Screen.height > Screen.width)
    {
      coinVector3FinalPos = new Vector3(transform.localPosition.x - 6.5f, transform.localPosition.y, transform.localPosition.z);
      coinVector3FinalPos.x = transform.localPosition.x - 6.5f;
      coinVector3FinalPos.y = transform.localPosition.y;
      coinVector3FinalPos.z = transform.localPosition.z;
    }

    else
    {
      coinVector3FinalPos = new Vector3(transform.localPosition.x, transform.localPosition.y - 2.95f, transform.localPosition.z);
      coinVector3FinalPos.x = transform.localPosition.x;
      coinVector3FinalPos.y = transform.localPosition.y - 2.95f;
      coinVector3FinalPos.z = transform.localPosition.z;
    }
    
    var moveToCenterScreenTween = DOTween.Sequence()
        .Append(transform.DOLocalMove(coinVector3FinalPos, duration)
        .SetEase(Ease.InOutQuart));

    yield return new WaitForSeconds(duration);

    float flipTime = Random.Range(0.06f, 0.1f);
    int flipSide = Random.Range(0, 2);


    if (flipSide == 0)
      FlipRotate(new Vector3(360, 0, 0), FlipType.Right, delayTime + .1f + flipTime);
    else
      FlipRotate(new Vector3(360, 0, 0), FlipType.Left, delayTime + .1f + flipTime);

    var timer = DOVirtual.DelayedCall(.1f + flipTime, null);
    yield return timer.WaitForCompletion();

    if (transform.localPosition.x <= 0)
    {
      transform.SetParent(WinningUIController.instance.holderCoin);
      transform.position = new Vector3(WinningUIController.instance.holderCoin.position.x + 5, WinningUIController.instance.holderCoin.position.y, WinningUIController.instance.holderCoin.position.z);
      target = WinningUIController.instance.IconCoin;
    }

    movementTween = DOTween.Sequence()
            .Append(transform.DOMove(target.position, duration - 0.07f).SetEase(Ease.InOutQuad).OnUpdate(() => target = targetChange ? target : null));

    DOVirtual.DelayedCall(movementTween.Duration(), () => { MoneyAddingUIController.instance.uiCoinCount += 10; });

    var coinScale = transform.localScale.x * coinScaleMultiplier;
    var newScale = new Vector3(coinScale, coinScale, coinScale);
    movementTween.Join(transform.DOScale(newScale, 0.4f));
    ScaleJump(0.9f);
    Vibrate();

    if (collectAllCoins == false)
    {
      yield return new WaitForSeconds(coinDestroyDelay);
      var moveToTargetParticlePlayer = Instantiate(moveToTargetParticle, MBoxController.Instance.transform);
      moveToTargetParticlePlayer.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
      Destroy(gameObject);
    }
  }

  #endregion
  /// <param name="targetPoint">Board coin target final destination</param>
  /// <param name="CoinTransitionEaseType">Parabolic movement's easetype</param>
  /// <param name="duration">Parabolic movement's duration</param>
  /// <returns>Parabolic movement of coin</returns>
  public Tween ParabolicMovement(Transform targetPoint, Ease CoinTransitionEaseType, float duration)
  {
    WinningUIController.instance.NiceVibrationWinCamCoinSound();

    var endPos = new Vector3(targetPoint.position.x, targetPoint.position.y, targetPoint.position.z);
    return parabolicMovement = transform.DOLocalJump(endPos, Random.Range(0.5f, 3f), 1, duration)
        .SetEase(CoinTransitionEaseType);
  }
  /// <param name="CoinTransitionEaseType">Parabolic movement's easetype</param>
  /// <returns>Parabolic movement of coin with no target</returns>
  public Tween ParabolicMovement(Ease CoinTransitionEaseType)
  {
    Vector3 upwards = new Vector3(transform.localPosition.x - 1, transform.localPosition.y, transform.localPosition.z);
    Vector3 aside = new Vector3(transform.localPosition.x + 4, transform.localPosition.y - 0.8f, transform.localPosition.z);
    return parabolicMovement2 = transform
        .DOLocalJump(Random.Range(0, 2) == 0 ? upwards : aside, Random.Range(0.5f, 3f), 1, Random.Range(0.5f, 1f))
        .SetEase(CoinTransitionEaseType);
  }

  /// <param name="coinLocalEulerAngles">Coin's flipping angle directions</param>
  /// <param name="flipType">Coin's flip type</param>
  /// <param name="duration">Coin rotation tween duration</param>
  public void FlipRotate(Vector3 coinLocalEulerAngles, FlipType flipType, float duration)
  {
    flipRotation = transform.DORotate(coinLocalEulerAngles, duration, RotateMode.FastBeyond360)
            .SetEase(Ease.Linear)
            .SetLoops(-1, LoopType.Incremental);
  }

  /// <summary>
  /// Coin scaling tween for the coins jump.
  /// </summary>
  private void ScaleJump(float value)
  {
    transform.DOScale(transform.localScale * value, 0.3f)
            .SetEase(Ease.InOutQuad).SetLoops(2, LoopType.Yoyo);
  }

  private void Vibrate()
  {
    VibrationController.Instance.RigidImpactHaptic();
  }
}
