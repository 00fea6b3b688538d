// Stand-in for UniWebView's UniWebViewTransitionEdge: the edge a web view slides in from.
public enum UniWebViewTransitionEdge
{
	None = 0,
	Top,
	Left,
	Bottom,
	Right,
}
