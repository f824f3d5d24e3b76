// Stand-in for Unity's UnityEngine.UI components that the scripts write to: Text and Image. Not Unity's code.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
		public Color color;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}
