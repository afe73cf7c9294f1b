/*
 * Fills a text field with a random pronounceable seed of 5 to 9 letters. Letters are drawn one at
 * a time: a consonant is always followed by a vowel, and after a vowel another vowel comes with
 * 30% chance as long as no more than two vowels appear in a row. The streak fields are not reset
 * between presses, so a new seed continues from the last letter of the previous one.
 */
using UnityEngine;

public class RandomizeSeedButtonAction : MonoBehaviour
{
    public GUIObject textfield;
    private char[] consonant = new char[]{ 'b', 'c', 'd', 'f', 'g', 'h', 'j', 'k', 'l', 'm', 'n', 'p', 'q', 'r', 's', 't', 'v', 'w', 'x', 'y', 'z'};
    private char[] vowel = new char[]{ 'a', 'e', 'i', 'o', 'u' };
    private int vowelStreakCount = 0;
    public bool lastWasConsonant = false;

    public void OnButtonPressed()
    {
        string seed = string.Empty;
        // The integer Random.Range excludes the upper bound, so lengths run from 5 to 9.
        int length = Random.Range(5, 10);
        for (int i = 0; i < length; i++)
        {
            seed += chooseLetter();
        }
        textfield.text.text = seed;
    }

    public char chooseLetter()
    {
        if(lastWasConsonant)
        {
            return chooseVowel();
        }
        else
        {
            // The streak limit stops a third vowel in a row.
            if(Random.value < .3f && vowelStreakCount < 2)
            {
                return chooseVowel();
            }
            else
            {
                return chooseConsonant();
            }
        }
    }

    public char chooseConsonant()
    {
        lastWasConsonant = true;
        vowelStreakCount = 0;
        // The range 0 to 21 (exclusive) covers all 21 consonants.
        int letterIndex = Random.Range(0, 21);
        return consonant[letterIndex];
    }

    public char chooseVowel()
    {
        lastWasConsonant = false;
        vowelStreakCount++;
        // The range 0 to 5 (exclusive) covers all 5 vowels.
        int letterIndex = Random.Range(0, 5);
        return vowel[letterIndex];
    }
}
