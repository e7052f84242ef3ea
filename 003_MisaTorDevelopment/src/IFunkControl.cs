/*
 * Contract for a help-supporting control with a Touched event, power state and light level.
 */
using System;
using MisaTor.Help;

namespace MisaTor
{
    public interface IFunkControl : ISupportHelp
    {
        event Action<FunkBaseButton> Touched;

        bool IsPower { get; set; }

        void SetLight(int value);
    }
}
