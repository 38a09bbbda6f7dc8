/*
 * A startup step that initialises the resource manager. Its queue holds one action, so the first
 * OnExecute call runs it and finishes the step.
 */
using RalviTor.Framework;
using System.Collections.Generic;
using System;


namespace Mirenor.PaiBloks
{
	public class InitFrameworkNode : ProcessNode
    {
        private Queue<Action> mActions;
		
		protected override void OnBegin()
		{
            mActions = new Queue<Action>();
            mActions.Enqueue(()=>{
                PTMonoSingleton<ResMgr>.Instance.InitResMgr();
            });
        }
		protected override void OnExecute(float dt)
		{
            mActions.Dequeue()();
            if (mActions.Count == 0)
            {
                Finished = true;
            }
        }


	}

}
