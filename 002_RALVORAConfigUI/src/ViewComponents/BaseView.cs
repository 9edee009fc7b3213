/*
 * Base control for the configuration tabs, with empty defaults that views override for their names
 * and validation. Views never check names themselves. OnModuleNameValidationRequest raises an
 * event, and its handler writes the result into the event args. OnRefreshModulesErrorRequest asks
 * the handler to redo all error icons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RALVORA.ConfigUI.Events;

namespace RALVORA.ConfigUI.ViewComponents
{
    internal class BaseView : UserControl, IView
    {
        #region Fields

        private IContainer components;

        #endregion

        #region Constructors

        public BaseView()
        {
            InitializeComponent();
        }

        #endregion  

        #region Public Properties

        /// <summary>
        /// With this default a view has no names, so nothing from it counts in uniqueness checks.
        /// </summary>
        public virtual IEnumerable<string> ModuleNames
        {
            get
            {
                return new List<string>();
            }
        }

        #endregion Public Properties

        #region Public Events

        public event EventHandler<ModuleNameValidationRequestEventArgs> ModuleNameValidationRequested;
        public event EventHandler RefreshErrorModulesRequested;

        #endregion Public Events

        #region Public Methods

        /// <summary>
        /// An empty map means the form sets and clears no icons for this view.
        /// </summary>
        public virtual Dictionary<Control, string> ValidateModule()
        {
            return new Dictionary<Control, string>();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// With no subscriber the name counts as valid. Otherwise the result is whatever the
        /// handler stored in the args after the event returns.
        /// </summary>
        protected string OnModuleNameValidationRequest(string moduleName)
        {
            if (ModuleNameValidationRequested != null)
            {
                var validationResultArgs = new ModuleNameValidationRequestEventArgs(moduleName);
                ModuleNameValidationRequested(this, validationResultArgs);
                return validationResultArgs.ValidationResult;
            }
            return string.Empty;
        }

        protected void OnRefreshModulesErrorRequest()
        {
            if (RefreshErrorModulesRequested != null)
            {
                RefreshErrorModulesRequested(this, new EventArgs());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Protected methods

        #region Private Methods

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseView));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "BaseView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
