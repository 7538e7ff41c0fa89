// Stand-in for Unity's UI text (the Unity engine is not to be had here): the academies hold score texts that nothing shows.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
	}
}
