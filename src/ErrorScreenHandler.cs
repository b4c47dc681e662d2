using System;
using UnityEngine;

/// <summary>
/// Shows a failed server call's message with Retry, which repeats the call, and Close.
/// </summary>
public class ErrorScreenHandler : MonoBehaviour
{
	public TextMesh messageText;
	Action retry;

	public void ShowErrorScreen(string message, Action onRetry)
	{
		messageText.text = message;
		retry = onRetry;
		gameObject.SetActive(true);
	}

	public void OnRetry()
	{
		gameObject.SetActive(false);
		retry();
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
