using UnityEngine;

/// <summary>
/// Helper class for detecting CameraPath preview support.
/// </summary>
public class CameraPathPreviewSupport
{
    /// <summary>
    /// Always true here, so preview is never reported as unsupported.
    /// </summary>
    public static bool previewSupported
    {
        get
        {
            return true;
        }
    }

    public static string previewSupportedText
    {
        get
        {
            return string.Empty;
        }
    }
}
