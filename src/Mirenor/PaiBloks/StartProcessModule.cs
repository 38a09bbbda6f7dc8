/*
 * Defines the startup order by appending nodes: plugins, then resource update, framework, and app
 * services.
 */
using UnityEngine;
using RalviTor.Framework;
using RalviTor.Core;
using LuaInterface;
using RalviTor.Contract;
using RalviTor;

namespace Mirenor.PaiBloks
{
    public class StartProcessModule : AbstractStartProcess
    {
		private float mTimer;
		private bool mIsFinish;

		protected override void InitExecuteContainer()
		{
            Append(new InitPluginsNode());
            Append(new InitHotupdateNode());
            Append(new InitFrameworkNode());
            Append(new InitAppNode());
        }


    }
}
