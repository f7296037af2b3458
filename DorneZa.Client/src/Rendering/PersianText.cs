/*
 * Converts logically ordered Persian or Arabic text into a string that a left-to-right renderer
 * draws correctly. Each space-separated word containing a right-to-left character is shaped into
 * contextual presentation forms and reversed. Neighbouring words without such characters stay
 * together unchanged, and the order of all pieces is then reversed. ShapeArabicRun picks each
 * letter's form from the ArabicForms table, based on whether it and its neighbours connect.
 */
using System.Text;

namespace DorneZa.Client.Rendering;

public static class PersianText
{
    public static string ToDisplayText(string text)
    {
        // Returns the text unchanged when it has no right-to-left character, so plain Latin strings
        // skip all allocation.
        if (string.IsNullOrEmpty(text) || !text.Any(IsRtl))
            return text;

        // Splitting is on single spaces, so repeated spaces become empty words that merge into the
        // adjacent left-to-right run and keep the spacing. Example: A, B and X with only X
        // right-to-left give pieces "A B" and X', so the result is "X' A B".
        var words = text.Split(' ');
        var ordered = new List<string>();
        for (var i = 0; i < words.Length; i++)
        {
            if (words[i].Any(IsRtl))
            {
                // The whole word is reversed, including any Latin letters or digits inside it.
                ordered.Add(Reverse(ShapeArabicRun(words[i])));
                continue;
            }

            var run = words[i];
            while (i + 1 < words.Length && !words[i + 1].Any(IsRtl))
                run += " " + words[++i];
            ordered.Add(run);
        }

        ordered.Reverse();
        return string.Join(' ', ordered);
    }

    /// <summary>
    /// Maps each letter to its isolated, final, initial and medial forms. '\0' marks a form the
    /// letter lacks, which is how letters that do not connect forward are encoded.
    /// </summary>
    private static readonly Dictionary<char, Forms> ArabicForms = new()
    {
        ['ا'] = new('ﺍ', 'ﺎ', '\0', '\0'),
        ['آ'] = new('ﺁ', 'ﺂ', '\0', '\0'),
        ['ب'] = new('ﺏ', 'ﺐ', 'ﺑ', 'ﺒ'),
        ['پ'] = new('ﭖ', 'ﭗ', 'ﭘ', 'ﭙ'),
        ['ت'] = new('ﺕ', 'ﺖ', 'ﺗ', 'ﺘ'),
        ['ث'] = new('ﺙ', 'ﺚ', 'ﺛ', 'ﺜ'),
        ['ج'] = new('ﺝ', 'ﺞ', 'ﺟ', 'ﺠ'),
        ['چ'] = new('ﭺ', 'ﭻ', 'ﭼ', 'ﭽ'),
        ['ح'] = new('ﺡ', 'ﺢ', 'ﺣ', 'ﺤ'),
        ['خ'] = new('ﺥ', 'ﺦ', 'ﺧ', 'ﺨ'),
        ['د'] = new('ﺩ', 'ﺪ', '\0', '\0'),
        ['ذ'] = new('ﺫ', 'ﺬ', '\0', '\0'),
        ['ر'] = new('ﺭ', 'ﺮ', '\0', '\0'),
        ['ز'] = new('ﺯ', 'ﺰ', '\0', '\0'),
        ['ژ'] = new('ﮊ', 'ﮋ', '\0', '\0'),
        ['س'] = new('ﺱ', 'ﺲ', 'ﺳ', 'ﺴ'),
        ['ش'] = new('ﺵ', 'ﺶ', 'ﺷ', 'ﺸ'),
        ['ص'] = new('ﺹ', 'ﺺ', 'ﺻ', 'ﺼ'),
        ['ض'] = new('ﺽ', 'ﺾ', 'ﺿ', 'ﻀ'),
        ['ط'] = new('ﻁ', 'ﻂ', 'ﻃ', 'ﻄ'),
        ['ظ'] = new('ﻅ', 'ﻆ', 'ﻇ', 'ﻈ'),
        ['ع'] = new('ﻉ', 'ﻊ', 'ﻋ', 'ﻌ'),
        ['غ'] = new('ﻍ', 'ﻎ', 'ﻏ', 'ﻐ'),
        ['ف'] = new('ﻑ', 'ﻒ', 'ﻓ', 'ﻔ'),
        ['ق'] = new('ﻕ', 'ﻖ', 'ﻗ', 'ﻘ'),
        ['ک'] = new('ﮎ', 'ﮏ', 'ﮐ', 'ﮑ'),
        ['ك'] = new('ﻙ', 'ﻚ', 'ﻛ', 'ﻜ'),
        ['گ'] = new('ﮒ', 'ﮓ', 'ﮔ', 'ﮕ'),
        ['ل'] = new('ﻝ', 'ﻞ', 'ﻟ', 'ﻠ'),
        ['م'] = new('ﻡ', 'ﻢ', 'ﻣ', 'ﻤ'),
        ['ن'] = new('ﻥ', 'ﻦ', 'ﻧ', 'ﻨ'),
        ['و'] = new('ﻭ', 'ﻮ', '\0', '\0'),
        ['ه'] = new('ﻩ', 'ﻪ', 'ﻫ', 'ﻬ'),
        ['ی'] = new('ﯼ', 'ﯽ', 'ﯾ', 'ﯿ'),
        ['ي'] = new('ﻱ', 'ﻲ', 'ﻳ', 'ﻴ'),
        ['ء'] = new('ﺀ', '\0', '\0', '\0'),
    };

    private readonly record struct Forms(char Isolated, char Final, char Initial, char Medial)
    {
        /// <summary>
        /// Example: a letter joined on both sides but without a medial form falls back to Final;
        /// with neither side joined it is Isolated.
        /// </summary>
        public char Select(bool joinsPrev, bool joinsNext)
        {
            if (joinsPrev && joinsNext && Medial != '\0') return Medial;
            if (joinsPrev && Final != '\0') return Final;
            if (joinsNext && Initial != '\0') return Initial;
            return Isolated;
        }
    }

    private static string ShapeArabicRun(string text)
    {
        var shaped = new StringBuilder(text.Length);
        for (var i = 0; i < text.Length; i++)
        {
            var ch = text[i];
            if (!ArabicForms.TryGetValue(ch, out var forms))
            {
                shaped.Append(ch);
                continue;
            }

            // Characters outside the table, such as a zero-width non-joiner, never connect, so
            // they break the joining between the letters around them.
            var joinsPrev = i > 0 && CanJoinPrevious(ch) && CanJoinNext(text[i - 1]);
            var joinsNext = i + 1 < text.Length && CanJoinNext(ch) && CanJoinPrevious(text[i + 1]);
            shaped.Append(forms.Select(joinsPrev, joinsNext));
        }

        return shaped.ToString();
    }

    // Persian and Arabic-Indic digits lie in the Arabic block but are written left to right.
    private static bool IsRtl(char ch) =>
        !char.IsDigit(ch) && (ch >= '\u0600' && ch <= '\u06FF') ||
        (ch >= '\uFB50' && ch <= '\uFEFF');

    /// <summary>
    /// Only letters with a Final form connect to the letter before them (hamza has none), and only
    /// letters with an Initial form connect to the letter after.
    /// </summary>
    private static bool CanJoinPrevious(char ch) =>
        ArabicForms.TryGetValue(ch, out var forms) && forms.Final != '\0';

    private static bool CanJoinNext(char ch) =>
        ArabicForms.TryGetValue(ch, out var forms) && forms.Initial != '\0';

    /// <summary>
    /// Reverses char by char, so the word's first letter ends up rightmost when drawn left to
    /// right.
    /// </summary>
    private static string Reverse(string value)
    {
        var chars = value.ToCharArray();
        Array.Reverse(chars);
        return new string(chars);
    }
}
