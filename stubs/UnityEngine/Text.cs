// Stand-in for Unity's UI text: it keeps the text and colour that the real one draws.
namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
		/// <summary>
		/// Unity's Text.color is a Color, not a Color32.
		/// </summary>
		public Color32 color;
	}
}
