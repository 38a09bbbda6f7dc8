/*
 * Plain data holders for FAQ content: a PTFAQInfo carries the game id, URL, language, question
 * list, answers keyed by an int and the text configuration for the labels. Each answer is a list
 * of steps, and each step pairs an image name with its texts.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RalviTor.FAQ
{
    public class PTFAQAnswerInfo
    {
        public int questionId;
        public List<PTFAQStepInfo> steps = new List<PTFAQStepInfo>();

        /// <summary>
        /// Logs only the question id; the steps are not printed.
        /// </summary>
        public void Description()
        {
            Debug.Log(questionId);
        }
    }

    public class PTFAQStepInfo
    {
        public string imageName;
        public List<string> texts = new List<string>();

        public void Description()
        {
        }
    }

    public class PTFAQInfo
    {
        public enum Language
        {
            CN,
            EN
        }

        public string GameId;
        public string Url;
        public Language language;

        public List<PTFAQQuestionInfo> questions = new List<PTFAQQuestionInfo>();
        public Dictionary<int,PTFAQAnswerInfo> answers = new Dictionary<int, PTFAQAnswerInfo>();
        public TextConfig textConfig = new TextConfig();

        public void Description()
        {
        }
    }
}
