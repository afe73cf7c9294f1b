/*
 * Fills the seed field with a random word of 5 to 9 letters. A vowel always follows a consonant;
 * otherwise a vowel comes 30% of the time while fewer than two vowels have come in a row.
 */
using UnityEngine;
using UnityEngine.UI;


public class RandomizeSeed : MonoBehaviour
{
    public InputField textfield;

    //These variables have to do with the random seed generation
    private char[] consonant = new char[21] {'b', 'c', 'd', 'f', 'g', 'h', 'j', 'k', 'l', 'm', 'n', 'p', 'q', 'r', 's', 't', 'v', 'w', 'x', 'y', 'z'};
    private char[] vowel = new char[5] { 'a', 'e', 'i', 'o', 'u'};
    private int vowelStreakCount = 0;
    public bool lastWasConsonant = false;

    /// <summary>
    /// lastWasConsonant and vowelStreakCount are never reset, so each word continues the pattern of
    /// the previous one.
    /// </summary>
    public void Randomize() {
        string s = string.Empty;
        // The integer Random.Range excludes its upper bound, so lengths run from 5 to 9.
        int rand = Random.Range(5, 10);
        for (int i = 0; i < rand; i++)
            s += chooseLetter();
        textfield.text = s;        
    }

    public char chooseLetter() {
        if (lastWasConsonant) {
            return chooseVowel();
        }
        else if (Random.value < 0.3f && vowelStreakCount < 2) {
            return chooseVowel();
        }
        else {
            return chooseConsonant();
        }
    }

    public char chooseConsonant() {
        lastWasConsonant = true;
        vowelStreakCount = 0;
        int rand = Random.Range(0, 21);
        return consonant[rand];

    }

    public char chooseVowel() {
        lastWasConsonant = false;
        vowelStreakCount++;
        int rand = Random.Range(0, 5);
        return vowel[rand];
    }
}
