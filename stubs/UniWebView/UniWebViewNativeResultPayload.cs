// Stand-in for UniWebView's UniWebViewNativeResultPayload: the answer to an EvaluateJavaScript call.
public class UniWebViewNativeResultPayload
{
	public string resultCode;
	public string data;
}
