// Stand-in for the NGUI widgets the scripts fill (UIWidget, UILabel, UISprite, UIFilledSprite,
// UIPanel, UIInput, NGUITools): they hold what would be drawn; nothing is drawn.
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;

    /// <summary>Printed size in characters: the longest line once symbols are stripped, and the line count.</summary>
    public Vector2 relativeSize
    {
        get
        {
            string[] lines = NGUITools.StripSymbols(text ?? string.Empty).Split('\n');
            int longest = 0;
            foreach (string line in lines) if (line.Length > longest) longest = line.Length;
            return new Vector2(longest, lines.Length);
        }
    }
}

public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1f;
}

public class UIFilledSprite : UISprite
{
}

public class UIPanel : MonoBehaviour
{
    public Vector4 clipRange;
}

public class UIInput : MonoBehaviour
{
    public string text = string.Empty;
}

public static class NGUITools
{
    /// <summary>Removes colour codes such as [ffff00] and [-].</summary>
    public static string StripSymbols(string text)
    {
        return text == null ? null : Regex.Replace(text, @"\[(?:[0-9a-fA-F]{6}|-)\]", string.Empty);
    }
}
