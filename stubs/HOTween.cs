// Stand-in for the HOTween tweening library: MainManager names its namespace and calls nothing in it.
namespace Holoville.HOTween
{
	public static class HOTween { }
}
