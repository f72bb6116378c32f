// Stand-in for Unity's UI (UnityEngine.UI): no drawing; each element keeps what is set on it.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		/// <summary>The alpha the image was last faded to.</summary>
		public float alpha = 1;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;

		public override string ToString() => $"alpha={alpha} enabled={enabled}";
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour { }
}
