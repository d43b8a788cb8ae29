/*
 * Shows a wait dialog on its own STA thread with its own dispatcher loop, and disables a target
 * window while it is open. Shared static state holds the sync event, the live dialog and the
 * target window. Show starts the dialog, Update changes its text, and CloseDialog shuts the
 * dialog's dispatcher down and re-enables the target.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Threading;

namespace XControls
{
    public partial class WaitDialog : Window
    {
        private delegate void WaitDialogDelegate(String msg);
        private delegate void WaitDialog2Delegate(String title, String msg);

        /// <summary>
        /// Show creates this and the dialog thread sets it; while it is non-null, further Show
        /// calls do nothing.
        /// </summary>
        private static ManualResetEvent syncBreak = null;
        private static WaitDialog wait_dlg = null;
        private static Window br;

        public static Window TargetWindow { get => br; private set => br = value; }
  
        public WaitDialog()
        {
            InitializeComponent();
        }

        public WaitDialog(string msg)
        {
            InitializeComponent();

            // The text before the first '|' is the title and the text after it is the message:
            // "Saving|Please wait" gives title "Saving" and message "Please wait".
            String[] strs = msg.Split('|');

            txtTitle.Text   = strs[0];
            txtMessage.Text = strs[1];
        }

        public WaitDialog(string title, String msg)
        {
            InitializeComponent();

            txtTitle.Text = title;
            txtMessage.Text = msg;
        }

        public static void Update(String msg)
        {
            // The dialog's controls belong to its own thread, so changes are queued through its
            // dispatcher.
            wait_dlg.Dispatcher.BeginInvoke(new Action<String>((message) =>
            {
                String[] strs = msg.Split('|');
                wait_dlg.txtTitle.Text   = strs[0];
                wait_dlg.txtMessage.Text = strs[1];
            }), msg);
        }

        public static void Update(String title, String msg)
        {
            wait_dlg.Dispatcher.BeginInvoke(new Action<String, String>((dlg_title, message) =>
            {
                wait_dlg.txtTitle.Text = dlg_title;
                wait_dlg.txtMessage.Text = message;
            }), title, msg);
        }

        public static void Show(Window wnd, String msg)
        {
            TargetWindow = wnd;

            if (syncBreak == null)
            {
                syncBreak = new ManualResetEvent(false);
                WindowEnableControl(false);
                NewWindowThread<WaitDialog, String>(c => Create(c), msg);
            }
        }

        /// <summary>
        /// The event is set only after the window is shown. Dispatcher.Run then keeps this thread
        /// pumping messages until InvokeShutdown is called.
        /// </summary>
        private static void NewWindowThread<T, P>(Func<P, T> constructor, P param) where T: Window
        {
            Thread newWindowThread = new Thread(new ThreadStart(delegate ()
            {
                T window = constructor(param);

                if (window != null) window.Show();
                syncBreak.Set();
                System.Windows.Threading.Dispatcher.Run();
            }));

            newWindowThread.SetApartmentState(ApartmentState.STA);
            // As a background thread, it does not keep the process alive on exit.
            newWindowThread.IsBackground = true;
            newWindowThread.Start();
        }

        private static WaitDialog Create(String msg)
        {
            return wait_dlg = new WaitDialog(msg);
        }

        public static void CloseDialog()
        {
            try
            {
                if (syncBreak != null)
                {
                    // Blocks until the dialog thread has created and shown the dialog.
                    syncBreak.WaitOne();
                    if (wait_dlg != null) wait_dlg.Dispatcher.InvokeShutdown();
                    syncBreak.Close();
                }
            }
            catch (Exception)
            { }
            finally
            {
                // Runs even if the shutdown throws, so the target is re-enabled and a later Show
                // can start again.
                WindowEnableControl(true);
                syncBreak = null;
            }
        }

        static void WindowEnableControl(bool bEnable)
        {
            // Queued on the target window's dispatcher, because callers may be on another thread.
            TargetWindow.Dispatcher.BeginInvoke(new Action<bool>((isEnable) =>
            {
                TargetWindow.IsEnabled = isEnable;
            }), bEnable);
        }
    }
}
