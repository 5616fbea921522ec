/*
 * Pairs an Action with an Asyn flag; it is a plain holder with no behaviour of its own.
 */
using System;

namespace Pro.EditorSogouEnterprise.Manager
{
    class InitFunModel
    {
        internal Action Fun
        {
            get;
            set;
        }
        internal bool Asyn
        {
            get;
            set;
        }
    }
}
