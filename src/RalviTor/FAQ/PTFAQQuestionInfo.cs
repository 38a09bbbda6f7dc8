// One common question of the FAQ config: its id (the key of its answer) and its text.
using UnityEngine;

namespace RalviTor.FAQ
{
    public class PTFAQQuestionInfo
    {
        public int id;
        public string content;

        public void Description()
        {
            Debug.Log(id + ":" + content);
        }
    }
}
