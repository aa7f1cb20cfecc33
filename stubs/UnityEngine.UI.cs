// Stand-in for Unity's UI (UnityEngine.UI) and UnityEngine.EventSystems: plain components that hold
// what the game sets; nothing is drawn. A fade or cross-fade sets its end value at once.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = new Color(1, 1, 1, 1);
		public RectTransform rectTransform => (RectTransform)transform;
		public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => color = targetColor;
		public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => color = new Color(color.r, color.g, color.b, alpha);
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public virtual string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
		public virtual float preferredWidth => (text ?? "").Length * fontSize;
		public virtual float preferredHeight => (text ?? "").Split('\n').Length * fontSize;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		public Image image { get => GetComponent<Image>(); set { } }
	}

	public class Button : Selectable { }

	public class InputField : Selectable
	{
		public string text { get; set; } = "";
	}

	public class Scrollbar : Selectable
	{
		public float value { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public class SceneManager
	{
		/// <summary>At the end of the frame the old scene's objects go and the new one is built.</summary>
		public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
	}
}

namespace UnityEngine.Advertisements
{
	// Stand-in for Unity Ads: no ad is shown; every ad is ready and reports Finished at once.
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback { get; set; }
	}

	public class Advertisement
	{
		public static bool IsReady() => true;
		public static bool IsReady(string placementId) => true;
		public static void Show() { }
		public static void Show(string placementId, ShowOptions showOptions) => showOptions?.resultCallback?.Invoke(ShowResult.Finished);
	}
}
