/*
 * Modal dialog that collects a name and an image file path. The caller sets IsAddMode and, when
 * editing, FPName and ImagePath before showing it, and Window_Loaded copies them into the text
 * boxes. OK rejects an empty trimmed name or path with an error box. Otherwise it writes the box
 * text back to the properties and closes with DialogResult true, which the caller checks before
 * reading them. Cancel closes with false.
 */
using System;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using XLanguage;

namespace XProtocol.FPContainer
{
    public partial class EditFPContainerWnd : Window
    {
        public string FPName 
        {
            get;
            set; 
        }
        public string ImagePath 
        {
            get; 
            set;
        }
        public bool IsAddMode 
        {
            get;
            set;
        }
        public EditFPContainerWnd()
        {
            InitializeComponent();
            // Merges the current language dictionary so the XAML's localized resource keys resolve
            // in this window.
            Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary()); 
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // In add mode the boxes keep their XAML contents and the incoming properties are
            // ignored.
            if (!IsAddMode)
            {
                txtName.Text = FPName;
                txtImagePath.Text = ImagePath;
            }
        }

        /// <summary>
        /// resource -> string
        /// </summary>
        private string Res2Str(string key)
        {
            return XLang.Instance.Res2Str(key.Trim());
        }

        private void btnImagePath_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image Files(*.jpg;*.gif;*.png)|*.jpg;*.gif;*.png";
            // ShowDialog returns a nullable bool, so only a confirmed selection replaces the path;
            // cancelling keeps the old text.
            if (openFileDialog.ShowDialog() == true)
            {
                txtImagePath.Text = openFileDialog.FileName;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            string fpName = txtName.Text.Trim();
            string imgPath = txtImagePath.Text.Trim();

            // The name is checked first, so when both boxes are empty only the name error is
            // shown.
            if (fpName.Length <= 0)
            {
                MessageBox.Show("명칭을 입력하시기 바랍니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else if (imgPath.Length <= 0)
            {
                MessageBox.Show("이미지를 선택하시기 바랍니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Stores the untrimmed box text, so surrounding spaces are kept; the trimmed copies
            // serve only the emptiness checks.
            FPName = txtName.Text;
            ImagePath = txtImagePath.Text;
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
