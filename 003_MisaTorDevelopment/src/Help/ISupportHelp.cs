/*
 * Contract for controls with help text, a help-mode flag and a ShowHelp event.
 */
using System;

namespace MisaTor.Help
{
    public interface ISupportHelp
    {
        event Action<ISupportHelp> ShowHelp;
        string HelpText { get; set; }
        bool IsHelpMode { get; set; }
        void ShowHelpFor(ISupportHelp control);
    }
}
