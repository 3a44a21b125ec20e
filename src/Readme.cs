using UnityEngine;

/// <summary>
/// This class store information for the gettings started guide. It is used by both the Readme Editor and the Readme inspector.
/// </summary>
public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public Section[] sections;
    public bool loadedLayout;

    /// <summary>
    /// Serializable so sections show and save in the inspector.
    /// </summary>
    [System.Serializable]
    public class Section
    {
        /// <summary>
        /// Each section holds display text and an optional link label and target.
        /// </summary>
        public string heading, text, linkText, url;
    }
}
