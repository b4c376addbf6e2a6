/*
 * Builds a display line from three localized pieces through Texts.Get: a hero name picked by face
 * number, a randomly chosen promo phrase, and a quoted subject name. An English-style "a"/"an"
 * article can go before the subject. The first overload asks Translate.IsNeedArticle whether to
 * add the article and looks texts up without a language argument. The second takes an explicit
 * language, adds the article only for language 0, and lowercases the subject key before lookup.
 */
using UnityEngine;

//--------------------------------------
// GeneratorText: 
//--------------------------------------
public class GeneratorText
{
    public static string GetText( int faceNo, string subject_name )
    {
        // Picks a random index into Texts.PROMO from RND.Range(0, Texts.PROMO.Length - 1).
        int textNo = RND.Range( 0, Texts.PROMO.Length - 1 );
        string article = string.Empty;
        // An empty subject_name skips the article, but subject_name must not be null, since its
        // Length is read here.
        if ( subject_name.Length > 0 && Translate.IsNeedArticle() )
        {
            string firstLetter = subject_name.Substring( 0, 1 ).ToLower();
            // The test is on the first letter of the untranslated key and counts "y" as a vowel: a
            // key starting with "o" gets "an ", one starting with "b" gets "a ".
            if ( firstLetter == "e" || firstLetter == "y" || firstLetter == "u" || firstLetter == "i" || firstLetter == "o" || firstLetter == "a" )
            {
                article = "an ";
            }
            else
            {
                article = "a ";
            }
        }
        // faceNo is used directly as an index into Texts.HEROES, so it must be a valid index for
        // that array.
        string hero = Texts.Get( Texts.HEROES[faceNo] ).Trim();

        string promo = Texts.Get( Texts.PROMO[textNo] ).Trim();
        string subject = Texts.Get( subject_name ).Trim();

        // The parts join with single spaces, and the article sits inside the quotes: hero H, promo
        // P and subject S give H P "an S".
        string result = hero + " " + promo + " \"" + article + subject + "\"";

        return result;
    }

    public static string GetText( int faceNo, string subject_name, int language )
    {
        int textNo = RND.Range( 0, Texts.PROMO.Length - 1 );
        string article = string.Empty;
        // Only language 0 gets an article; every other language leaves the subject bare.
        if ( subject_name.Length > 0 && language == 0 )
        {
            string firstLetter = subject_name.Substring( 0, 1 ).ToLower();
            if ( firstLetter == "e" || firstLetter == "y" || firstLetter == "u" || firstLetter == "i" || firstLetter == "o" || firstLetter == "a" )
            {
                article = "an ";
            }
            else
            {
                article = "a ";
            }
        }

        string hero = Texts.Get( Texts.HEROES[faceNo], language ).Trim();
        string promo = Texts.Get( Texts.PROMO[textNo], language ).Trim();

        // Unlike the first overload, this one lowercases the key before lookup, so its text
        // entries must be stored under lowercase keys.
        string subject = Texts.Get( subject_name.ToLower(), language ).Trim();

        string result = hero + " " + promo + " \"" + article + subject + "\"";

        return result;
    }
}
