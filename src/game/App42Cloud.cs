/*
 * The game's access to the App42 backend: the custom-code service that RunCode calls.
 */
using com.shephertz.app42.paas.sdk.csharp;

public static class App42Cloud
{
	public static CodeService codeService = new CodeService();
}
