/*
 * Lists, adds, edits and removes the floor plans held by FPPManager.Instance, and shows a preview
 * of the selected plan's image. The list is bound straight to the manager's dictionary, so each
 * item is a KeyValuePair of plan key and FPContainer, and after every change the binding is reset
 * so the list shows the new contents. Add and modify open EditFPContainerWnd, remove asks for
 * confirmation, and each then raises its matching event with the container as sender so other code
 * can follow the change. Text comes from the language dictionary and a shared global resource
 * dictionary, both merged in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.FPContainer
{
    /// <summary>
    /// FPContainerManWnd.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FPContainerManWnd : Window
    {
        /// <summary>
        /// Each event passes the affected FPContainer as sender and null as the event arguments.
        /// </summary>
        public event EventHandler OnAddFPContainer;
        public event EventHandler OnModifyFPContainer;
        public event EventHandler OnRemoveFPContainer;

        public FPContainerManWnd()
        {
            InitializeComponent();

            // For a key defined in both dictionaries, the global dictionary merged after this one
            // takes precedence in lookups.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());

            // The global dictionary is held in a static field, so it is loaded once and the same
            // instance is merged into every window created afterwards.
            if (resource == null)
            {
                resource = new ResourceDictionary();
                resource.Source = new Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);
            }
            this.Resources.MergedDictionaries.Add(resource);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Binding the Dictionary directly makes each list item a KeyValuePair<string,
            // FPContainer>, which the handlers below cast back to.
            this.lstFP.ItemsSource = FPPManager.Instance.FPContainerList;
        }

        /// <summary>
        /// Returns null when the key is missing or its value is not a string.
        /// </summary>
        private string Res2Str(string key)
        {
            return this.Resources[key] as string;
        }

        /// <summary>
        /// Floor Plan을 추가한다.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            EditFPContainerWnd wnd = new EditFPContainerWnd();
            wnd.Owner = this;
            wnd.IsAddMode = true;
            if(wnd.ShowDialog().Value == true)
            {
                // The plan is created only when a handler is attached to OnAddFPContainer; with
                // none attached, the dialog's input is dropped and nothing is added.
                if (this.OnAddFPContainer != null)
                {
                    FPContainer fp = FPPManager.Instance.AddFPContainer(wnd.FPName, wnd.ImagePath);
                    if (fp != null)
                    {
                        //Floor Plan의 고유번호로 park를 매핑할 수 있다.
                        this.OnAddFPContainer(fp, null);

                        // Dictionary raises no change notifications, so the source is cleared and
                        // set again to make the list read the current contents.
                        this.lstFP.ItemsSource = null;
                        this.lstFP.ItemsSource = FPPManager.Instance.FPContainerList;
                        this.lstFP.SelectedItem = fp;

                        //문서 미리보기
                        SetPreviewImage(fp.ImgPath);
                    }
                    else
                        MessageBox.Show(Res2Str("fail_add_floor_plan"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// OnLoad reads the whole image during EndInit, so the file is not held open afterwards;
        /// the path must be absolute or the Uri constructor throws UriFormatException.
        /// </summary>
        private void SetPreviewImage(string filename)
        {
            Uri source = new Uri(filename, UriKind.Absolute);
            System.Windows.Media.Imaging.BitmapImage bmi = new System.Windows.Media.Imaging.BitmapImage();
            bmi.BeginInit();
            bmi.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            bmi.UriSource = source;
            bmi.EndInit();
            this.imgPreview.Source = bmi;  
        }

        /// <summary>
        /// 이름이나 배경이미지를 수정한다.
        /// </summary>
        private void btnModify_Click(object sender, RoutedEventArgs e)
        {
            if (this.lstFP.SelectedItem == null) return;

            // The cast holds because ItemsSource is the manager's dictionary.
            KeyValuePair<string, FPContainer> kvp = (KeyValuePair<string, FPContainer>)this.lstFP.SelectedItem;
            if (kvp.Value == null) return;

            EditFPContainerWnd wnd = new EditFPContainerWnd();
            wnd.Owner = this;
            wnd.IsAddMode = false;
            wnd.FPName = kvp.Value.Name;
            wnd.ImagePath = kvp.Value.ImgPath;
            if (wnd.ShowDialog().Value == true)
            {
                this.lstFP.ItemsSource = null;
                this.lstFP.ItemsSource = FPPManager.Instance.FPContainerList;

                //문서 미리보기
                SetPreviewImage(wnd.ImagePath);

                // The edited name and path are written onto the selected container object, the
                // same instance held in FPPManager's dictionary, before subscribers are told.
                kvp.Value.Name = wnd.FPName;
                kvp.Value.ImgPath = wnd.ImagePath;
                if (this.OnModifyFPContainer != null)
                    this.OnModifyFPContainer(kvp.Value, null);
            }
        }

        /// <summary>
        /// Floor Plan을 삭제한다.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (this.lstFP.SelectedItem == null) return;

            KeyValuePair<string, FPContainer> kvp = (KeyValuePair<string, FPContainer>)this.lstFP.SelectedItem;
            if (kvp.Value == null) return;

            //삭제 하시겠습니까?
            MessageBoxResult ret = MessageBox.Show(Res2Str("remove_floor_plan_q"), Res2Str("ok"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if(ret == MessageBoxResult.Yes)
            {
                // Removal goes by the dictionary key, while the event below still receives the
                // container object taken from the selection.
                FPPManager.Instance.RemoveFPContainer(kvp.Key);

                this.lstFP.ItemsSource = null;
                this.lstFP.ItemsSource = FPPManager.Instance.FPContainerList;

                //문서 미리보기
                this.imgPreview.Source = null;

                if (this.OnRemoveFPContainer != null)
                    this.OnRemoveFPContainer(kvp.Value, null);
            }
        }

        /// <summary>
        /// 선택된 뷰를 보여준다.
        /// </summary>
        private void lstFP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebinding the list clears the selection and raises this handler with no item, which
            // returns here.
            if (this.lstFP.SelectedItem == null) return;

            KeyValuePair<string, FPContainer> kvp = (KeyValuePair<string, FPContainer>)this.lstFP.SelectedItem;
            if (kvp.Value == null) return;

            //문서 미리보기
            SetPreviewImage(kvp.Value.ImgPath);
        }

        private static ResourceDictionary resource = null;
    }
}
