// A small finite-state machine for the FAQ canvas: named states, and translations (state, event) -> state that run an action.
using System;
using System.Collections.Generic;

namespace RalviTor.FAQ.PRIVATE
{
    public class PTFSMLite
    {
        private class Translation
        {
            public string ToState;
            public Action OnTranslate;
        }

        private readonly Dictionary<string, Dictionary<string, Translation>> mStates = new Dictionary<string, Dictionary<string, Translation>>();
        private string mCurState;

        public void AddState(string name)
        {
            mStates[name] = new Dictionary<string, Translation>();
        }

        public void AddTranslation(string fromState, string eventName, string toState, Action onTranslate)
        {
            mStates[fromState][eventName] = new Translation { ToState = toState, OnTranslate = onTranslate };
        }

        public void Start(string state)
        {
            mCurState = state;
        }

        // An event that the current state has no translation for is ignored.
        public void HandleEvent(string eventName)
        {
            Translation translation;
            if (mCurState == null || !mStates[mCurState].TryGetValue(eventName, out translation))
            {
                return;
            }
            mCurState = translation.ToState;
            translation.OnTranslate();
        }
    }
}
