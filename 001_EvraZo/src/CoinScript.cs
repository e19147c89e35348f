using DG.Tweening;
using TMPro;
using UnityEngine;
using System;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class CoinScript : MonoBehaviour
{
  public CoinMovement CoinMovement;

  [SerializeField] public CoinUsageType coinUsageType;
  [SerializeField] private OfferCoinType offerCoinType;

  [Header("Coinin uzerindeki textNumber - 1")]
  [SerializeField] private int coinIndex;
  [SerializeField] private string guiid;

  [HideInInspector] public QuestionMark QuestionMark;

  [Space(10)] public SlotPlacePoint MemberOfSlotPlacePoint;

  [SerializeField] private bool isMoving = false;
  public MeshRenderer meshRenderer;
  public TextMeshPro[] texts;

  private Tween scaleToNormalTween;
  private Tween moveToZeroPointTween;
  private Tween doColorTween;
  private Tween flyingOfferCoinTween;
  private Sequence scaleShakeTweenBeforeDisappear;
  private Sequence destroyCoinLevelEndSequence;

  private Material inGameCoinMaterial;

  [SerializeField]
  public FreeAdController AttachedAdIconController;

  public CoinSpawnReason coinSpawnReason;
  public CoinDataController coinDataController;
  public CoinVisualController coinVisualController;
  public Transform SpawnTransform;
  public int BundleCount;
  public float MoveTime = 0.3f;
  private float shadowValue;

  [Serializable]
  public class CoinDataController
  {
    public SpawnableValue SpawnableCoin = new SpawnableValue();
    public int wasntSpawnableCoin;
    public string guiid;
  }

  [Serializable]
  public class SpawnableValue
  {
    public bool Value;
  }

  [Serializable]
  public class CoinVisualController
  {
    public bool BlockEnabled;

    public void EnableBlock(bool value, float duration, float delay)
    {
      BlockEnabled = value;
    }
  }

  public int Index => coinIndex;
  public string Guid => guiid;
  public float Price => UtilsMethod.ExtendedSeq.CalculateMoneyForCoin(coinIndex);
  public CoinDataType DataType => coinUsageType == CoinUsageType.HiddenCoin ? CoinDataType.Hidden : CoinDataType.Normal;

  public void Initialize(int index, SlotCoinType slotCoinType, int spawnableCoinIndex)
  {
    SetAllValuesOfCoin(CoinUsageType.InGameCoin, spawnableCoinIndex + 1);
  }

  public void SetSpawnedCoinInformation(Vector3 position, ref Vector3 velocity, SlotSystem slotSystem, SlotPlacePoint slotPlacePoint, float moveTime)
  {
    MoveTime = moveTime;
    transform.position = position;
    slotPlacePoint.SetAttachedCoin(this);
    SetMemberOfSlotPlacePoint(slotPlacePoint);
    transform.SetParent(slotPlacePoint.transform);
    transform.DOMove(slotPlacePoint.transform.position, moveTime);
  }

  public bool GetIsClickable() => coinUsageType != CoinUsageType.HiddenCoin;

  public void SetShadowObject(float value, float delay = 0) => shadowValue = value;

  public void MovePosition(Vector3 localPosition, float duration, Ease ease) => transform.DOLocalMove(localPosition, duration).SetEase(ease);

  public void MovePosition(Vector3 localPosition, float duration, float delay) => transform.DOLocalMove(localPosition, duration).SetDelay(delay);

  public void SetHidden(float price, bool value)
  {
    coinUsageType = value ? CoinUsageType.HiddenCoin : CoinUsageType.InGameCoin;
    SetAllValuesOfCoin(coinUsageType, coinIndex + 1);
  }

  public void SetActive(bool value) => gameObject.SetActive(value);

  public void ShowVisibleCoin() => meshRenderer.enabled = true;

  public void DestroyYourself()
  {
    if (MemberOfSlotPlacePoint != null)
      RemoveFromSlot(false);
    Destroy(gameObject);
  }

  private void FlipRotate() => CoinMovement.FlipRotate(new Vector3(0, 360, 0), FlipType.Left, 0.8f);

  #region MonoBehaviour

  private void Awake()
  {
    meshRenderer = GetComponent<MeshRenderer>();
  }


  private void Start()
  {
  }

  private void OnDestroy()
  {
    scaleToNormalTween?.Kill();
    moveToZeroPointTween?.Kill();
    doColorTween?.Kill();
    flyingOfferCoinTween?.Kill();
    scaleShakeTweenBeforeDisappear?.Kill();
    destroyCoinLevelEndSequence?.Kill();
  }

  #endregion MonoBehaviour

  #region CoinMovement

  public void SetMemberOfSlotPlacePoint(SlotPlacePoint slotPlacePoint) => MemberOfSlotPlacePoint = slotPlacePoint;

  public SlotPlacePoint GetMemberOfSlotPlacePoint() => MemberOfSlotPlacePoint;

  /// <summary>
  /// Pulls the CoinPlace object and detach from its parent.
  /// </summary>
  public void RemoveFromSlot(bool setParentNull)
  {
    MemberOfSlotPlacePoint.PullFromSlot(setParentNull);
    MemberOfSlotPlacePoint = null;
  }

  public void SetIsMoving(bool value) => isMoving = value;

  public bool GetIsMoving() => isMoving;

  /// <summary>
  /// The change of coin's material and move to target coin method. 
  /// </summary>
  /// <param name="spawnVirtualMoney">Virtual money to show increase in count</param>
  /// <param name="isUitargetChange">If target is going to be changed during tween</param>
  /// <param name="collectCoins">If its collecting all the coins (for 3+ coins)</param>
  /// <param name="rotateAround">If the coin will rotate aroun its x coordinate during its movement</param>
  public void MoveCoinToTargetImage(bool spawnVirtualMoney = true, bool isUitargetChange = true, bool collectCoins = false, bool rotateAround = false)
  {
    CoinMovement.FlipRotate(new Vector3(0, 360, 0), FlipType.Left, 0.8f);
    if (spawnVirtualMoney)
    {
      var currentCoinMaterial = IgConsts.NormalCoinMaterial[PlayerDataManager.currentWorldIndex];
      var tempCoinsMaterials = UIController.instance.AllCoinsMaterials[PlayerDataManager.currentWorldIndex].CoinImage.GetComponent<Image>().material;
      meshRenderer.material = tempCoinsMaterials ?? currentCoinMaterial;
    }

    var canvasHolder = MBoxController.Instance.transform;
    var AllImageCount = canvasHolder.GetComponentsInChildren<Image>().Length;
    Transform target = canvasHolder.GetChild(AllImageCount - 3);

    target.TryGetComponent(out Image coinIcon);
    if (spawnVirtualMoney)
    {
      CoinMovement.ParabolicMovement(canvasHolder.transform.GetChild(0).GetChild(Random.Range(0, 3)).transform, Ease.InSine, Random.Range(0.5f, 3f));
      CoinMovement.ParabolicMovement(Ease.OutSine);
    }
    else
    {
      FlipRotate();

      var coinVector3DestinationPos = new Vector3(coinIcon.transform.position.x, coinIcon.transform.position.y, coinIcon.transform.position.z);
      flyingOfferCoinTween = transform.DOLocalJump(coinVector3DestinationPos, Random.Range(3f, 6f), 2, Random.Range(1f, 1.5f))
          .SetEase(Ease.InOutSine);
    }

    if (MemberOfSlotPlacePoint != null)
      RemoveFromSlot(false);

    if (spawnVirtualMoney || collectCoins)
      StartCoroutine(MoveCoinToCenterOfScreen(spawnVirtualMoney, isUitargetChange, collectCoins, rotateAround));

    if (GetOfferCoinType() == OfferCoinType.SkinCoin && AttachedAdIconController != null)
    {
      AttachedAdIconController.SetCoverImageActiveStatus(false);
    }
  }

  /// <summary>
  /// Coin movement, calculations and animations are coming from CoinMovement class
  /// </summary>
  /// <param name="spawnVirtualMoney">Virtual money to show increase in count</param>
  /// <param name="targetChange">If target is going to be changed during tween</param>
  /// <param name="collectCoins">If its collecting all the coins (for 3+ coins)</param>
  /// <param name="rotateAround">If the coin will rotate aroun its x coordinate during its movement</param>
  public System.Collections.IEnumerator MoveCoinToCenterOfScreen(bool spawnVirtualMoney = true, bool targetChange = true, bool collectCoins = false, bool rotateAround = false)
  {
    if (coinUsageType == CoinUsageType.None)
      spawnVirtualMoney = false;

    var canvasHolder = MBoxController.Instance.transform;
    var AllImageCount = canvasHolder.GetComponentsInChildren<Image>().Length;
    Transform target = canvasHolder.GetChild(AllImageCount - 3);

    target.TryGetComponent(out Image coinIcon);
    var shineImage = target.GetChild(0);
    float duration = 0.8f;
    float timer = UnityEngine.Random.Range(0.1f, 0.3f);

    if (spawnVirtualMoney || collectCoins)
      StartCoroutine(CoinMovement.MoveToCenterOfTheScreen(shineImage.transform, duration / 2, timer, duration / 2 + timer, 1.75f, spawnVirtualMoney, targetChange, collectCoins));

    //Second movement animations.
    gameObject.AddComponent<Rigidbody>();
    yield return new WaitForSeconds(spawnVirtualMoney || collectCoins ? duration : 0);
    Destroy(gameObject.GetComponent<Rigidbody>());
    Vector3 coinVector3FinalPos;
    coinVector3FinalPos = new Vector3(transform.localPosition.x, transform.localPosition.y - 2.95f, transform.localPosition.z);
    if (transform.localPosition.x > 0)
    {
      if (Screen.height > Screen.width)
      {
        coinVector3FinalPos.x = transform.localPosition.x - 12.5f;
        coinVector3FinalPos.y = transform.localPosition.y;
        coinVector3FinalPos.z = transform.localPosition.z;
      }

      else
      {
        coinVector3FinalPos.x = transform.localPosition.x;
        coinVector3FinalPos.y = transform.localPosition.y - 2.95f;
        coinVector3FinalPos.z = transform.localPosition.z;
      }
    }

    var coinTweenOnUI = transform.DOLocalMove(spawnVirtualMoney || collectCoins ? coinVector3FinalPos : new Vector3(transform.position.x, transform.position.y, transform.position.z), spawnVirtualMoney || collectCoins ? .5f : Random.Range(1f, 1.5f))
        .SetEase(Random.Range(0, 2) == 0 ? Ease.InOutSine : Ease.InOutQuad);

    if (coinIcon.TryGetComponent<MBox_Currency>(out var mBoxCurrencyIcon))
      scaleToNormalTween = mBoxCurrencyIcon.PlayScaleToNormalTween().SetEase(Ease.InOutSine).OnComplete(() => mBoxCurrencyIcon.transform.DOScale(mBoxCurrencyIcon.transform.localScale.x * 0.9f, .5f));

    if (spawnVirtualMoney || collectCoins)
      yield return new WaitForSeconds(duration);
    FlipRotate();
    if (spawnVirtualMoney || collectCoins)
    {
      coinUsageType = CoinUsageType.None;
      if (transform.localPosition.x > 0)
      {
        transform.SetParent(WinningUIController.instance.holderCoin);

        transform.position = new Vector3(WinningUIController.instance.holderCoin.position.x + 5, WinningUIController.instance.holderCoin.position.y, WinningUIController.instance.holderCoin.position.z);
        target = WinningUIController.instance.IconCoin;
      }
      CoinMovement.MoveToTargetPoint(target, duration, 0.2f, duration / 2, 1.75f, spawnVirtualMoney, targetChange, collectCoins, rotateAround: rotateAround);
    }

    yield return GetOfferCoinType() == OfferCoinType.InGameCoin
        ? coinTweenOnUI.WaitForCompletion()
        : flyingOfferCoinTween != null && flyingOfferCoinTween.IsActive()
            ? flyingOfferCoinTween.WaitForCompletion()
            : coinTweenOnUI.WaitForCompletion();

    MoveToZeroPoint();
  }

  /// <summary>
  /// Real coin movement in the beginning of the tween. Coin size is eased up after it goes above the screen on the floor (slower and slower). It should be float in the air.
  /// </summary>
  public void MoveToZeroPoint()
  {
    var randomStartToMoveTime = Random.Range(0.1f, 0.2f);
    var randomMoveDownTimer = Random.Range(0.7f, 1.2f);
    var randomSizeDecrease = Random.Range(0.85f, 0.98f);
    var randomFlippingAngle = Random.Range(0.22f, 0.45f);

    FlipRotate();
    var upwards = new Vector3(transform.localPosition.x, transform.localPosition.y + randomFlippingAngle, transform.localPosition.z);
    transform.DOLocalMove(upwards, randomMoveDownTimer)
        .SetDelay(randomStartToMoveTime)
        .SetEase(Ease.Linear);

    transform.DOScale(transform.localScale * randomSizeDecrease, randomMoveDownTimer)
        .SetDelay(randomStartToMoveTime)
        .SetEase(Ease.InCubic)
        .OnComplete(() => Destroy(gameObject));
  }

  /// <summary>
  /// Coin offer movement setup is here. Called in FreeAdController OnClick and coin is moving via this tween.
  /// </summary>
  /// <param name="targetPoint">The movement's target point</param>
  /// <param name="delayToMove">Delay to start moving after presing the button</param>
  /// <param name="duration">Duration of the jump</param>
  public void SetFlyingCoin(Transform targetPoint, float delayToMove, float duration)
  {
    GameObject obj = Instantiate(gameObject,
        new Vector3(transform.position.x, transform.position.y, transform.position.z),
        transform.rotation);

    obj.transform.localScale = transform.localScale;
    obj.GetComponent<Collider>().enabled = false;
    obj.tag = "Untagged";

    CoinScript coinScript = obj.GetComponent<CoinScript>();
    coinScript.meshRenderer.enabled = false;
    coinScript.coinIndex = 0;
    coinScript.coinUsageType = CoinUsageType.None;
    coinScript.offerCoinType = OfferCoinType.SkinCoin;
    coinScript.ResetLocalScale();

    obj.transform.SetParent(transform.parent.parent);
    coinScript.CoinMovement.MoveToTargetPoint(targetPoint, duration, delayToMove, duration - 0.5f, 1.5f, spawnVirtualMoney: false);

    if (AttachedAdIconController != null)
      AttachedAdIconController.OfferCoinArrived(duration - 0.5f);
  }

  /// <summary>
  /// Returns the coin index.
  /// </summary>
  public int GetCoinIndex() => coinIndex;

  public void SetAllValuesOfCoin(CoinUsageType coinUsageType, int coinIndex)
  {
    this.coinUsageType = coinUsageType;
    this.coinIndex = coinIndex - 1;

    switch (texts.Length)
    {
      case 1:
        texts[0].text = $"{coinIndex}";
        break;
      case 2:
        for (int i = 0; i < 2; i++)
          texts[i].text = coinIndex < 10 ? $"{coinIndex}" : $"{coinIndex.ToString()[i]}";
        break;
    }
    if (coinUsageType == CoinUsageType.HiddenCoin)
      foreach (TextMeshPro text in texts)
        text.text = "?";
  }

  /// <summary>
  /// Changes the material index to reveal/hide the coin number.
  /// </summary>
  /// <param name="value">0 to hide the number, 1 to visible it.</param>
  public void SetHiddenCoinMaterial(int value) => coinIndex = value;

  /// <summary>
  /// Changes the transfer(normal) coin material while clicked to offer.
  /// </summary>
  public void ChangeTransferMaterial()
  {
    if (GetOfferCoinType() == OfferCoinType.SkinCoin)
      meshRenderer.material = UIController.instance.AllCoinsMaterials[PlayerDataManager.currentWorldIndex].CoinImage.material;
    else
      meshRenderer.material = null;
  }

  /// <summary>
  /// Returns the coin usage type.
  /// </summary>
  public CoinUsageType GetCoinUsageType() => coinUsageType;

  public void SetCoinUsageType(CoinUsageType coinUsageType) => this.coinUsageType = coinUsageType;

  public void SetGuiid(string value) => guiid = value;

  public string GetGuiid() => guiid;

  /// <summary>
  /// Coin scaling and rotation sequence before it is destroyed. Uses CoinQuestion.cs and last coin is destroyed with DoneCompleteCoinScore in UIController.cs
  /// </summary>
  /// <param name="destroyOrder">Coin destroying calculation to properly destroy all the coins</param>
  public void DestroySequence(int destroyOrder)
  {
    // Logging for coin shining screen.
    LionLogger.LogFlowStart(FlowController.CoinAttain);
    // Another logging for calculating the average amount of money that comes from plinko bonus.
    if (Enum.TryParse(guiid.Split('_')[0], out CoinSource coinSource))
      LionLogger.GameCoinEarned(coinSource, 10);
    else
      Debug.LogError($"There is no CoinSource received by the string {guiid.Split('_')[0]}. Please check code.");

    scaleShakeTweenBeforeDisappear = DOTween.Sequence()
        .SetDelay(destroyOrder * 0.2f)
        .Append(transform.DOScale(transform.localScale.x * 2f, 0.05f)
                .SetEase(Ease.Linear))
        .Append(transform.DOShakeScale(0.15f, transform.localScale.x * 0.6f)
                .SetEase(Ease.InOutQuart))
        .SetUpdate(true)
        .SetAutoKill(false)
        .Pause();
  }

  /// <summary>
  /// After the calculation from the calculator script, the total cost of the coins are to be balanced on the right numbers with the board prizes.
  /// </summary>
  public void SequenceScaleToNormal()
  {
    ResetLocalScale();
    var scaleFactor = UIController.instance.brickPrefabLocalScale;
    var normalSize = new Vector3(scaleFactor, scaleFactor, scaleFactor);

    CoinMovement.ResetLocalScaleAction += ResetLocalScale;
    scaleToNormalTween = transform.DOScale(normalSize, 0f)
        .SetEase(Ease.Linear)
        .OnComplete(() =>
        {
          CoinMovement.ResetLocalScaleAction -= ResetLocalScale;
          FlipRotate();
        });
  }

  /// <summary>
  /// If the coin doesn't complete and disappears before it goes into the character, it shouldn't be wasted. Sending the coin values back to the brick game mode from coin questions.
  /// </summary>
  public void ResetRotation()
  {
    transform.localEulerAngles = new Vector3(0, 0, 0);
    transform.localRotation = Quaternion.Euler(0, 0, 0);
  }

  /// <summary>
  /// When the HoldBrickInSlot actives, the coins go into a single point and move together with these commands. 
  /// </summary>
  public void ResetLocalScale()
  {
    transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
    GetComponent<BoxCollider>().size = new Vector3(1.25f, 1.25f, 1.25f);
  }

  /// <summary>
  /// Returns the coin type for free offer coins to sample.
  /// </summary>
  public OfferCoinType GetOfferCoinType() => offerCoinType;

  public void SetOfferCoinType(OfferCoinType offerCoinType) => this.offerCoinType = offerCoinType;

  public FreeAdController GetAttachedFreeAdController() => AttachedAdIconController;

  public void SetAttachedAdIconController(FreeAdController attachedFreeAdController)
  {
    AttachedAdIconController = attachedFreeAdController;
  }

  /// <summary>
  /// AttachedAdIconController creates a new single coin which is added into the player's virtual wallet. When all the created coins are completed with
  /// DoneCompleteCoinScore method, timer is completed and coin event is ended.
  /// </summary>
  public void OnCoinOfferTimerCompleted()
  {
    ConvertToInGameCoin();

    var ingameMaterials = IgConsts.IngameCoinMaterial[PlayerDataManager.currentWorldIndex];

    var newCoin = transform.parent.gameObject.TryGetComponent(out CoinScript coinScript) ? transform.parent.gameObject : Instantiate(UIController.instance.UICoin, MBoxController.Instance.transform.GetChild(CanvasInGame.Main));

    newCoin.transform.SetAsLastSibling();
    var coinScriptDefinition = newCoin.GetComponentInChildren<MBox_Currency>();
    coinScriptDefinition.GetComponent<MBox_Currency>().SetAnimation(false);

    coinScriptDefinition.SetImageValues(CurrencyType.Coin);
    coinScriptDefinition.InitializeEarnCoin();
    coinScriptDefinition.GetComponent<CoinScript>().meshRenderer.material = ingameMaterials;

    var rectTransform = coinScriptDefinition.GetComponent<RectTransform>();
    var coinPos = rectTransform.anchoredPosition;
    var coinPosX = coinPos.x;
    var coinPosY = coinPos.y;
    UIController.instance.allCoins.Add(coinScriptDefinition.gameObject);
    (Screen.height > Screen.width
        ? rectTransform.DOLocalMove(new Vector3(coinPosX - 19, coinPosY, rectTransform.localPosition.z), 1f)
        : rectTransform.DOLocalMove(new Vector3(coinPosX, coinPosY - 8.5f, rectTransform.localPosition.z), 1f))
        .SetDelay(0.3f)
        .SetEase(Ease.OutSine)
        .SetUpdate(true)
        .OnStart(() => rectTransform.DOScale(rectTransform.localScale.x * 1.25f, 0.45f).SetEase(Ease.InOutSine).SetUpdate(true)
        .OnComplete(() => rectTransform.DOScale(rectTransform.localScale.x, 1f).SetEase(Ease.InOutSine).SetUpdate(true))
            );

    BrickGameManager.instance.SetFreeCoinValues();
    if (AttachedAdIconController != null)
      Destroy(AttachedAdIconController.gameObject);

    Destroy(gameObject);
  }

  /// <summary>
  /// Turns the coin into an in-game coin with the in-game coin material.
  /// </summary>
  public void ConvertToInGameCoin()
  {
    offerCoinType = OfferCoinType.InGameCoin;
    inGameCoinMaterial = IgConsts.IngameCoinMaterial[PlayerDataManager.currentWorldIndex];
    meshRenderer.material = inGameCoinMaterial;
  }

  public void DeleteAttachedQuestionMark()
  {
    if (MemberOfSlotPlacePoint != null)
      MemberOfSlotPlacePoint.DeleteAttachedItem();
    if (QuestionMark != null)
      QuestionMark.CanBeDestroyed = true;
    Destroy(gameObject);
  }

  /// <summary>
  /// The coin changes its material and not used to fill money count again. FreeCoin mechanic also dependent to this method.
  /// </summary>
  private void ConvertingToIngameCoin()
  {
    coinUsageType = CoinUsageType.None;
    var ingameMaterials = IgConsts.IngameCoinMaterial[PlayerDataManager.currentWorldIndex];
    meshRenderer.material = ingameMaterials;
  }

  private void DestroyLastOpenedNotReachedTargetCoin(float coinDestroyDelay)
  {
    ScenesController.instance.WinCamera.GetComponent<BrickWinCam>().LastOpenedNotReachedTo = Instantiate(transform.parent.gameObject,
        new Vector3(transform.position.x, transform.position.y, transform.position.z),
        transform.rotation,
        transform.parent);

    ScenesController.instance.WinCamera.GetComponent<BrickWinCam>().LastOpenedNotReachedTo.GetComponentInChildren<CoinScript>().ConvertingToIngameCoin();
    ScenesController.instance.WinCamera.GetComponent<BrickWinCam>().LastOpenedNotReachedTo.name = "LastScaledNotReachedBrickNCoin";

    DOVirtual.DelayedCall(coinDestroyDelay - 0.55f, () => ScenesController.instance.WinCamera.GetComponent<BrickWinCam>().LastOpenedNotReachedTo.GetComponentInChildren<CoinScript>().RemoveFromSlot(false));
    DOVirtual.DelayedCall(coinDestroyDelay, () => Destroy(ScenesController.instance.WinCamera.GetComponent<BrickWinCam>().LastOpenedNotReachedTo));
  }

  /// <summary>
  /// The coin's level end sequence tween (zooming, rotating, opacs when finished). Use when the player passes the levels. 
  /// </summary>
  public void CoinSequenceInLevelEnd()
  {
    if (GetOfferCoinType() == OfferCoinType.InGameCoin)
      ConvertToInGameCoin();

    destroyCoinLevelEndSequence = DOTween.Sequence()
            .Append(transform.DOScale(new Vector3(1.6f, 1.6f, 1.6f), .1f)
                    .SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental))
            .Append(transform.DORotate(new Vector3(0, -360, 0), .2f, RotateMode.FastBeyond360)
                    .SetEase(Ease.OutQuad).SetLoops(-1, LoopType.Incremental))
            .Join(doColorTween = meshRenderer.material.DOFade(0.5f, 1f).OnComplete(() => Destroy(gameObject)))
            .Append(transform.DOScale(transform.localScale.x * 2f, 0.3f)
                    .SetEase(Ease.InBack));
  }

  #endregion
}
