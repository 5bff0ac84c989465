// Stand-in for DevComponents DotNetBar's WizardPage and wizard events (commercial, not available): a small working replacement on WinForms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// One page of a Wizard. Its title and description are shown in the wizard's header; the
    /// button states apply while it is the current page, and changing one updates the buttons.
    /// </summary>
    public class WizardPage : PanelControl
    {
        private string _pageTitle = "";
        private string _pageDescription = "";
        private eWizardButtonState _nextButtonEnabled;
        private eWizardButtonState _nextButtonVisible;
        private eWizardButtonState _finishButtonEnabled;

        internal Wizard Wizard { get; set; }

        public string PageTitle
        {
            get { return _pageTitle; }
            set
            {
                _pageTitle = value ?? "";
                Wizard?.UpdateState();
            }
        }

        public string PageDescription
        {
            get { return _pageDescription; }
            set
            {
                _pageDescription = value ?? "";
                Wizard?.UpdateState();
            }
        }

        public eWizardButtonState NextButtonEnabled
        {
            get { return _nextButtonEnabled; }
            set
            {
                _nextButtonEnabled = value;
                Wizard?.UpdateState();
            }
        }

        public eWizardButtonState NextButtonVisible
        {
            get { return _nextButtonVisible; }
            set
            {
                _nextButtonVisible = value;
                Wizard?.UpdateState();
            }
        }

        public eWizardButtonState FinishButtonEnabled
        {
            get { return _finishButtonEnabled; }
            set
            {
                _finishButtonEnabled = value;
                Wizard?.UpdateState();
            }
        }
    }

    /// <summary>The pages of a Wizard, in order; adding a page makes it a child of the wizard.</summary>
    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly Wizard _owner;

        internal WizardPageCollection(Wizard owner)
        {
            _owner = owner;
        }

        public void AddRange(IEnumerable<WizardPage> pages)
        {
            foreach (WizardPage page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            _owner.Attach(item);
        }

        protected override void SetItem(int index, WizardPage item)
        {
            WizardPage old = this[index];
            base.SetItem(index, item);
            _owner.Detach(old);
            _owner.Attach(item);
        }

        protected override void RemoveItem(int index)
        {
            WizardPage old = this[index];
            base.RemoveItem(index);
            _owner.Detach(old);
        }

        protected override void ClearItems()
        {
            List<WizardPage> old = new List<WizardPage>(this);
            base.ClearItems();
            foreach (WizardPage page in old)
                _owner.Detach(page);
        }
    }

    public class WizardPageChangeEventArgs : EventArgs
    {
        public WizardPageChangeEventArgs(WizardPage oldPage, WizardPage newPage)
        {
            OldPage = oldPage;
            NewPage = newPage;
        }

        public WizardPage OldPage { get; }

        public WizardPage NewPage { get; set; }
    }

    /// <summary>Raised before the page changes: a handler may cancel or send the wizard to another page.</summary>
    public class WizardCancelPageChangeEventArgs : WizardPageChangeEventArgs
    {
        public WizardCancelPageChangeEventArgs(WizardPage oldPage, WizardPage newPage)
            : base(oldPage, newPage)
        {
        }

        public bool Cancel { get; set; }
    }

    public delegate void WizardPageChangeEventHandler(object sender, WizardPageChangeEventArgs e);

    public delegate void WizardCancelPageChangeEventHandler(object sender, WizardCancelPageChangeEventArgs e);
}
