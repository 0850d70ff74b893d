/*
 * Language stores the syllable pools and switches that define a generated tongue, and turns them
 * into names. GenerateNameDebug joins an optional prefix, rootCount + 1 root pieces and an
 * optional suffix; the personal and thing wrappers differ only in capitalization. LanguageBuilder
 * fills a fresh Language in a fixed order inside GreatBuild. It first skews its letter pools, then
 * builds syllables from them for roots, affixes and signatures, and then derives place names, the
 * modifier and the names from those pools. Reset prepares the builder for another run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Language : IReference, ITags {
    //building blocks

    //affixals and modifiers
    public List<string> prefixes = new List<string>();
    public List<string> suffixes = new List<string>();

    //generic data about the roots of place names, fist names, collectives, etc
    //words that are associated with places or things
    public List<string> roots = new List<string>();

    //words associated with ownership, possession
    public List<string> signatureSyllables = new List<string>();

    //conjunctions used for compound words
    public List<string> conjunctions = new List<string>();

    //containers of makings for generated names
    public List<string> placeName = new List<string>();

    //world speciifc magic words and particles
    public List<string> particles = new List<string>();

    //language provenance information
    public String languageName;
    public String languageDesc;
    public DeepDescription languageDeep = new DeepDescription();
    public String languageFamily = null;
    public List<string> languageTags = new List<string>();

    //language properties
    //usually 3 ex: sound-word-more
    public ushort rootCount = 0;

    //usually 2 ex: name of parent
    public string patronym = null;

    //usually 1 ex: name of parent
    public string matronym = null;

    //usually 1, used to specify extra information
    public string modifier = null;

    //ex: true, false, false
    public bool usesPrefixes = false;

    //ex: true, true, true
    public bool usesSuffixes = false;

    //ex: false, false, false
    public bool usesPatronym = false;

    //ex: true, false, false
    public bool usesMatronym = false;

    //Ex: t, t, f
    public bool usesDefault = false;

    //ex: t, f, t
    public bool usesCity = false;

    public Language() {

    }

    #region Reference Implementation
    public string GetName() {
        return this.languageName;
    }
    public string GetDesc() {
        return this.languageDesc;
    }
    public DeepDescription GetDeep() {
        return this.languageDeep;
    }
    #endregion

    #region Tag Toolbox Implementations
    public bool HasTag(string tag) {
        return this.languageTags.Contains(tag);
    }
    public void AddTag(string tag) {
        Common.AddToList(this.languageTags, tag);
    }
    /// <summary>
    /// Returns the live list, so a caller that changes it changes this language's tags.
    /// </summary>
    public List<string> GetAllTags() {
        return this.languageTags;
    }
    #endregion

    public static string GenerateNameStatic(Language languageIn) {
        return languageIn.GeneratePersonalName();
    }

    /// <summary>
    /// Personal names are capitalized; GenerateThingName returns names as assembled.
    /// </summary>
    public string GeneratePersonalName() {
        return GenerateNameDebug().Capitalize();
    }

    public string GenerateThingName() {
        return GenerateNameDebug();
    }

    public static string GenerateThingNameStatic(Language languageIn) {
        return languageIn.GenerateThingName();
    }

    public string GenerateNameDebug() {
        string name = "";
        // Each piece is a signature syllable when RollTen gives 7 or less, and a root otherwise;
        // for example, rootCount 2 yields three pieces.
        string AssembleRoots() {
            string result = "";
            // The <= bound means rootCount 0 still produces one piece.
            for (ushort i = 0; i <= rootCount; i++) {
                if (Common.RollTen() <= 7) {
                    result += signatureSyllables.RandomThing();
                } else {
                    result += roots.RandomThing();
                }
            }
            return result;
        }

        // A prefix is added only when the language uses prefixes and the coin flip succeeds, so
        // names vary even within a prefixing language.
        if (usesPrefixes == true && Common.CoinFlip() == true) {
            name += prefixes.RandomThing();
        }

        name += AssembleRoots();

        if (usesSuffixes == true && Common.CoinFlip() == true) {
            name += suffixes.RandomThing();
        }

        return name;
    }

    public void DebugGenerateSamples() {
        string seperator = ", ";
        string result = "";

        // Logs 100 sample names in one message, each followed by ", ", including the last.
        for (ushort i = 0; i < 100; i++) {
            result += GenerateNameDebug() + seperator;
        }

        Debug.Log(result);
    }
}

/// <summary>
/// GreatBuild returns babyLanguage itself. Calling it again without Reset adds to the same Language
/// and strips more letters from the already skewed pools.
/// </summary>
public class LanguageBuilder {
    Language babyLanguage = new Language();
    Language fatherTongue = null;
    Language motherTongue = null;

    /// <summary>
    /// Pools are sampled by entry, so a letter that appears several times is drawn more often; 'y'
    /// sits in both pools.
    /// </summary>
    List<char> consonants = new List<char> { 'b', 'c', 'd', 'f', 'g', 'h', 'j', 'k', 'l', 'm', 'n', 'p', 'q', 'r', 's', 't', 'v', 'w', 'x', 'y', 'z' };
    List<char> vowels = new List<char> { 'a', 'e', 'i', 'o', 'u', 'y' };
    public string cultureName = "";

    /// <summary>
    /// Order matters. SetWeights must run before any syllable is built. SetupLocation,
    /// SetupModifier and NameCulture draw from signatureSyllables, so they follow SetupSignatures.
    /// NameLanguage appends the modifier after NameCulture has copied the name into cultureName.
    /// </summary>
    public Language GreatBuild() {
        SetWeights();
        SetupRoot();
        SetupPrefixes();
        SetupSuffixes();
        SetupSignatures();
        SetupLocation();
        SetupWordCount();
        SetupModifier();
        NameCulture();
        NameLanguage();
        return this.babyLanguage;
    }

    /// <summary>
    /// Starts a new Language, clears both parent languages and replaces the letter pools with full
    /// alphabets, which undoes SetWeights.
    /// </summary>
    public void Reset() {
        this.babyLanguage = new Language();
        this.motherTongue = null;
        this.fatherTongue = null;

        List<char> workCon = new List<char> { 'b', 'c', 'd', 'f', 'g', 'h', 'j', 'k', 'l', 'm', 'n', 'p', 'q', 'r', 's', 't', 'v', 'w', 'x', 'y', 'z' };
        List<char> workVow = new List<char> { 'a', 'e', 'i', 'o', 'u', 'y' };

        consonants.Clear();
        consonants = Extensions.CloneList(workCon);

        vowels.Clear();
        vowels = Extensions.CloneList(workVow);
    }

    /// <summary>
    /// Removes weightCon random consonants and weightVow random vowels, then adds the favored
    /// letter back that many times, so each pool keeps its size. For example, weightCon 3 with 'k'
    /// removes three consonants and adds three 'k', leaving 21 entries; 'k' then appears three or
    /// four times, depending on whether the original 'k' was removed.
    /// </summary>
    private void SetWeights() {
        ushort weightCon = (ushort) Common.Roll(2, 5);
        ushort weightVow = (ushort) Common.Roll(1, 3);

        // The favored letters are drawn before removal, so they come from the complete alphabet.
        char sylCon = GetConsonant();
        char sylVow = GetVowel();


        for (ushort i = 0; i < weightCon; i++) {
            ushort removal = Common.Roll((ushort) (consonants.Count - 1));
            consonants.RemoveAt(removal);
        }

        for (ushort i = 0; i < weightVow; i++) {
            ushort removal = Common.Roll((ushort) (vowels.Count - 1));
            vowels.RemoveAt(removal);
        }

        for (ushort i = 0; i < weightCon; i++) {
            consonants.Add(sylCon);
        }

        for (ushort i = 0; i < weightVow; i++) {
            vowels.Add(sylVow);
        }
    }

    private char GetConsonant() {
        return consonants.RandomThing();
    }

    private char GetVowel() {
        return vowels.RandomThing();
    }

    private char GetLetter() {
        if (Common.CoinFlip() == true) {
            return GetConsonant();
        } else {
            return GetVowel();
        }
    }


    /// <summary>
    /// In these builders A stands for a vowel, B for a consonant and X for a letter chosen by coin
    /// flip.
    /// </summary>
    private string BuildA() {
        return GetVowel().ToString();
    }
    private string BuildB() {
        return GetConsonant().ToString();
    }

    /// <summary>
    /// One draw is doubled, so BB gives a repeated letter, unlike BuildBC's two independent draws.
    /// </summary>
    private string BuildBB() {
        string twice = (GetConsonant()).ToString();
        return twice + twice;
    }

    private string BuildAA() {
        string twice = (GetVowel()).ToString();
        return twice + twice;
    }
    private string BuildAB() {
        return (GetVowel()).ToString() + (GetConsonant()).ToString();
    }

    private string BuildBA() {
        return (GetConsonant()).ToString() + (GetVowel()).ToString();
    }

    private string BuildBC() {
        return (GetConsonant()).ToString() + (GetConsonant()).ToString();
    }

    private string BuildABA() {
        return (GetVowel()).ToString() + (GetConsonant()).ToString() + (GetVowel()).ToString();
    }

    private string BuildXX() {
        string result = "";
        for (ushort i = 0; i < 2; i++) {
            result += GetLetter().ToString();
        }
        return result;
    }

    private string BuildXXX() {
        return BuildXX() + (GetLetter()).ToString();
    }

    /// <summary>
    /// RollTen picks one of ten shapes, giving syllables of one to three letters; any roll outside
    /// 1 to 10 falls to default and builds three letters.
    /// </summary>
    string BuildSyllable() {
        ushort random = Common.RollTen();
        string syllable = "";

        switch (random) {
            case 1:
                syllable = BuildA();
                break;

            case 2:
                syllable = BuildB();
                break;

            case 3:
                syllable = BuildAA();
                break;

            case 4:
                syllable = BuildAB();
                break;

            case 5:
                syllable = BuildBA();
                break;

            case 6:
                syllable = BuildBC();
                break;

            case 7:
                syllable = BuildABA();
                break;

            case 8:
                syllable = BuildXX();
                break;

            case 9:
                syllable = BuildXXX();
                break;

            case 10:
                syllable = BuildBB();
                break;

            default:
                syllable = BuildXXX();
                break;
        }

        return syllable;
    }

    /// <summary>
    /// Builds 10 signature syllables, a smaller pool than the 30 roots, and GenerateNameDebug draws
    /// from it on low rolls.
    /// </summary>
    private void SetupSignatures() {
        for (ushort i = 0; i < 10; i++) {
            babyLanguage.signatureSyllables.Add(BuildSyllable());
        }
    }

    /// <summary>
    /// The prefix pool is filled only when the coin flip enables prefixes, so a language without
    /// prefixes keeps an empty list.
    /// </summary>
    private void SetupPrefixes() {
        babyLanguage.usesPrefixes = Common.CoinFlip();
        if (babyLanguage.usesPrefixes == true) {
            for (ushort i = 0; i < 5; i++) {
                babyLanguage.prefixes.Add(BuildSyllable());
            }
        }
    }

    private void SetupSuffixes() {
        babyLanguage.usesSuffixes = Common.CoinFlip();
        if (babyLanguage.usesSuffixes == true) {
            for (ushort i = 0; i < 5; i++) {
                babyLanguage.suffixes.Add(BuildSyllable());
            }
        }
    }

    private void SetupRoot() {
        for (ushort i = 0; i < 30; i++) {
            string syllable = BuildSyllable();

            babyLanguage.roots.Add(syllable);
        }
    }

    /// <summary>
    /// Builds Roll(3) place-name parts. A RollTen of 4 or less reuses a signature syllable, which
    /// ties place names to personal names; otherwise a fresh syllable is built. usesCity is set by
    /// its own coin flip.
    /// </summary>
    private void SetupLocation() {
        ushort limit = Common.Roll(3);
        babyLanguage.usesCity = Common.CoinFlip();

        for (ushort i = 0; i < limit; i++) {
            if (Common.RollTen() <= 4) {
                babyLanguage.placeName.Add(babyLanguage.signatureSyllables.RandomThing());
            } else {
                string syllable = BuildSyllable();
                babyLanguage.placeName.Add(syllable);
            }
        }
    }

    private void SetupWordCount() {
        babyLanguage.rootCount = Common.Roll(3);
    }

    /// <summary>
    /// The modifier is one vowel followed by a signature syllable.
    /// </summary>
    private void SetupModifier() {
        babyLanguage.modifier = BuildA() + babyLanguage.signatureSyllables.RandomThing();
    }

    /// <summary>
    /// languageName starts null, and concatenating onto null in C# yields just the appended text.
    /// Without suffixes the name is root + signature; with them it is suffix + root + signature.
    /// The result is then capitalized.
    /// </summary>
    private void NameCulture() {
        if (babyLanguage.usesSuffixes == true) {
            babyLanguage.languageName = babyLanguage.suffixes.RandomThing();
        }

        babyLanguage.languageName += babyLanguage.roots.RandomThing() + babyLanguage.signatureSyllables.RandomThing();
        babyLanguage.languageName = babyLanguage.languageName.Capitalize();
        cultureName = babyLanguage.languageName;
    }

    /// <summary>
    /// Runs after cultureName is copied, so cultureName lacks the modifier while languageName ends
    /// with it.
    /// </summary>
    private void NameLanguage() {
        babyLanguage.languageName += babyLanguage.modifier;
    }
}
