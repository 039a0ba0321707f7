/*
 * Runs a command as three hooks in a fixed order: start, process, then finish. Every hook throws
 * NotImplementedException unless a subclass overrides it.
 */
using UnityEngine;

using System;
using Jalrinor.Tools;

public abstract class AbsCommando : ICommando
{
    #region ICommando Members

    public virtual void Execute()
    {
        OnStart();
        OnProccess();
        OnFinish();
    }

    #endregion


    public virtual void OnStart()
    {
        throw new NotImplementedException();
    }

    public virtual void OnProccess()
    {
        throw new NotImplementedException();
    }

    public virtual void OnFinish()
    {
        throw new NotImplementedException();
    }
}
