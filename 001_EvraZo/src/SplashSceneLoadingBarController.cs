using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SplashSceneLoadingBarController : MonoBehaviour
{
	public static SplashSceneLoadingBarController Instance { get { return null; } }
	private static SplashSceneLoadingBarController instance;
	[SerializeField]
	public Image loadingBarImage;
	[SerializeField]
	private TMP_Text loadingText;
	private float timer;
	private int i;
	private const string loadingTextConst = "LOADING";
	private float allowSceneTimer;
	private void Awake() { }
	private void Start() { }
	private void Update() { }
	public void ToTheNextScene() { }
	private void ChangeLoadingText(int i) { }
}
