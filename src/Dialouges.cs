/*
 * Loads NPC dialogue lines at start from the Resources text asset Dialouges/DialougesList and
 * deserializes them with Newtonsoft into Data. Lists whose keys are missing from the JSON keep
 * their empty initial values. If the asset is missing, Resources.Load returns null and reading its
 * text throws.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

public class Dialouges: MonoBehaviour
{
    [System.Serializable]
    public class Data
    {
        public List<Dialouge> Greetings=new List<Dialouge>();
        public List<Dialouge> Greet_Positive_Replies = new List<Dialouge>();
        public List<Dialouge> Greet_Negative_Replies = new List<Dialouge>();

        public List<Help_Dialouges> Help_Questions = new List<Help_Dialouges>();
        public List<Help_Dialouges> Help_Replies = new List<Help_Dialouges>();
    }

    [System.Serializable]
    public class Help_Dialouges
    {
        /// <summary>
        /// Each entry is a group of strings, unlike the single-line Dialouge.
        /// </summary>
        public List<string> help_String;
    }

    [System.Serializable]
    public class Dialouge
    {
        public string my_Dialouge;
    }

    public Data Game_Dialouges;
   
    // Start is called before the first frame update
    void Start()
    {
        TextAsset data = Resources.Load("Dialouges/DialougesList") as TextAsset;
        string jsonString = data.ToString();
        Game_Dialouges = new Data();
        Game_Dialouges = JsonConvert.DeserializeObject<Data>(jsonString);
    }
}
