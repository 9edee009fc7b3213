/*
 * Declares the contract a configuration module view offers: validation that maps controls to
 * messages, its module names, and events for name validation and refreshing error modules.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RALVORA.ConfigUI.Events;

namespace RALVORA.ConfigUI.ViewComponents
{
  internal interface IView
  {
    Dictionary<Control, String> ValidateModule();

    IEnumerable<string> ModuleNames { get; }

    event EventHandler<ModuleNameValidationRequestEventArgs> ModuleNameValidationRequested;

    event EventHandler RefreshErrorModulesRequested;
  }
}
