using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;

namespace DefaultNamespace
{
    public class HighScoreManager
    {
        /// <summary>
        /// Reads the saved leaderboard file with DTD processing prohibited and no external
        /// resolver; the property returns the entries it read, and a new empty list where there is no file.
        /// </summary>
        public List<HighScoreEntry> AllScores
        {
            get
            {
                if (File.Exists(Application.persistentDataPath + "/HighScores/highscores.xml"))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Leaderboard));
                    using (FileStream fileStream = new FileStream(Application.persistentDataPath + "/HighScores/highscores.xml", FileMode.Open))
                    using (XmlReader reader = XmlReader.Create(fileStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        return ((Leaderboard)serializer.Deserialize(reader)).entries;
                    }
                }
                
                return new List<HighScoreEntry>();
            }
        }
    }
}
