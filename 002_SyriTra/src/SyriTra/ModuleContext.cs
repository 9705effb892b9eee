/*
 * Base class for contexts; ModuleContextManager calls the virtual Init once, on the first
 * GetContext.
 */
using UnityEngine;
using GF.Common;
using GF.Core.Behaviour;
using GF.Core.Event;

namespace SyriTra
{
    public class ModuleContext : IModuleContext
    {
        public virtual void Init()
        {

        }
    }
}
