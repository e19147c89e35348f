/*
 * Animates a splash loading bar. The scene at build index 1 loads once the bar is full, remote
 * config grants permission and no waiting reason is set.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SplashSceneLoadingBarController : MonoBehaviour
{
	public static SplashSceneLoadingBarController Instance { get { return instance; } }
	private static SplashSceneLoadingBarController instance;
	[SerializeField]
	public Image loadingBarImage;
	[SerializeField]
	private TMP_Text loadingText;
	private float timer;
	private int dotCount;
	private const string loadingTextConst = "LOADING";
	private float allowSceneTimer;
	private void Awake() { instance = this; }
	private void Start()
	{
		loadingBarImage.fillAmount = 0f;
		ChangeLoadingText(dotCount);
	}
	private void Update()
	{
		timer += Time.deltaTime;
		if (timer >= 0.25f)
		{
			timer = 0f;
			// Every 0.25 seconds the dot count cycles 0, 1, 2, 3, 0, so the text runs from LOADING
			// to LOADING... and starts over.
			dotCount = (dotCount + 1) % 4;
			ChangeLoadingText(dotCount);
		}
		allowSceneTimer += Time.deltaTime;
		// The bar fills over a fixed five seconds, for example 0.5 after 2.5 seconds.
		loadingBarImage.fillAmount = Mathf.Clamp01(allowSceneTimer / 5f);
		if (loadingBarImage.fillAmount >= 1f && RemoteConfigController.Instance.FirebaseToNextScenePermission
			&& GlobalVariables.WaitingReason == SecenePassingWaitingReason.NONE)
			ToTheNextScene();
	}
	public void ToTheNextScene()
	{
		// Turning the component off stops Update, so the load is not asked for again on later
		// frames.
		enabled = false;
		SceneManager.LoadScene(1);
	}
	private void ChangeLoadingText(int dots) { loadingText.text = loadingTextConst + new string('.', dots); }
}
