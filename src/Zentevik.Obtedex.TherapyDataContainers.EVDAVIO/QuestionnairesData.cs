namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Encore.Logger;

    /// <summary>
    /// The set of questions and answers that came from the adam patient set.
    /// </summary>
    [Serializable]
    public class QuestionnairesData : IXmlDebug
    {
        /// <summary>
        /// Dictionary of answers (question, answer).
        /// </summary>
        private Dictionary<string, string> answers;

        /// <summary>
        /// Initializes a new instance of the QuestionnairesData class.
        /// </summary>
        public QuestionnairesData()
        {
            this.answers = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets the answers (question, answer) of the patient.
        /// </summary>
        public Dictionary<string, string> Answers
        {
            get
            {
                return this.answers;
            }
        }

        /// <summary>
        /// Convert the content into its XML representation.
        /// </summary>
        /// <param name="document">Owner of the nodes.</param>
        /// <returns>The XmlNode object representing the content.</returns>
        public XmlNode ToXml(XmlDocument document)
        {
            XmlElement questionnairesNode = document.CreateElement("Questionnaires");
            foreach (string question in this.answers.Keys)
            {
                XmlElement answerNode = document.CreateElement("Questionnaire");
                answerNode.SetAttribute("Question", question);
                answerNode.SetAttribute("Answer", this.answers[question]);
                questionnairesNode.AppendChild(answerNode);
            }

            return questionnairesNode;
        }
    }
}
