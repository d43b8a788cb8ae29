/*
 * Holds one named container, identified by a key and carrying an image path, that stores FPPInfo
 * items in a dictionary. Each item is keyed by the string "converterId|controllerId", so a
 * container holds at most one item per converter and controller pair. Add, Update, Remove and
 * FindFPPInfo each rebuild that key with the same format string, and the key format must stay
 * identical across all four for lookups to match. FPPInfo is a plain holder of ids, title, panel
 * key and a rectangle given as X, Y, Width and Height.
 */
using System;
using System.Collections.Generic;

namespace XProtocol.FPContainer
{
    internal class FPContainer
    {
        #region [Member variable]
        private string key; // 도면 key
        private string name;// 도면 이름
        private string imgPath;//도면 이미지 파일 경로

        // item key - converter key|controller id, FPP
        private Dictionary<string, FPPInfo> fppInfoList; // 해당 도면에 속한 FPP info list
        #endregion

        #region [Property]
        public string Key { get { return key; } set { key = value; } }
        public string Name { get { return name; } set { name = value; } }
        public string ImgPath { get { return imgPath; } set { imgPath = value; } }
        /// <summary>
        /// Returns the live dictionary, so callers can add or remove entries directly without going
        /// through the key-building methods. The private setter means only Init replaces it.
        /// </summary>
        public Dictionary<string, FPPInfo> FPPInfoList { get { return fppInfoList; } private set { fppInfoList = value; } }
        #endregion

        #region [Constructor]
        public FPContainer()
        {
            this.key = string.Empty;
            this.name = string.Empty;
            this.imgPath = string.Empty;

            // Every constructor calls Init, so FPPInfoList is never null after construction.
            Init();
        }
        public FPContainer(string name, string imgPath)
        {
            // The key is built from the local clock as fourteen digits: year, month, day, hour,
            // minute and second. Containers created within the same second therefore receive equal
            // keys.
            this.key = DateTime.Now.ToString("yyyyMMddHHmmss");
            this.name = name;
            this.imgPath = imgPath;

            Init();
        }
        public FPContainer(string key, string name, string imgPath)
        {
            this.key = key;
            this.name = name;
            this.imgPath = imgPath;

            Init();
        }
        private void Init()
        {
            this.FPPInfoList = new Dictionary<string, FPPInfo>();
        }
        #endregion

        #region [Method]
        /// <summary>
        /// 도면 item 추가
        /// </summary>
        /// <param name="converter_id"></param>
        /// <param name="controller_id"></param>
        /// <param name="title"></param>
        /// <param name="panel_key"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public FPPInfo Add(ushort converter_id, byte controller_id, string title, string panel_key, double x, double y, double width, double height)
        {
            FPPInfo new_item = new FPPInfo(converter_id, controller_id, title, panel_key, x, y, width, height);
            // With converter_id 12 and controller_id 3, the key is "12|3". The separator keeps
            // pairs such as 1 and 23 ("1|23") distinct from 12 and 3.
            string key = string.Format("{0}|{1}", converter_id, controller_id);
            // Dictionary.Add throws ArgumentException when the pair already exists. In that case
            // the new item is not stored and the caller gets the exception instead of the item.
            this.FPPInfoList.Add(key, new_item);
            return new_item;
        }
        /// <summary>
        /// 도면 item 수정
        /// </summary>
        /// <param name="converter_id"></param>
        /// <param name="controller_id"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void Update(ushort converter_id, byte controller_id, double x, double y, double width, double height)
        {
            string key = string.Format("{0}|{1}", converter_id, controller_id);

            // When no item matches the pair, Update changes nothing and reports nothing. Only the
            // position and size are overwritten; title and panel key keep their values.
            if (this.FPPInfoList.ContainsKey(key))
            {
                FPPInfo info = this.FPPInfoList[key];
                if (info != null)
                {
                    info.X = x;
                    info.Y = y;
                    info.Width = width;
                    info.Height = height;
                }
            }
        }
        /// <summary>
        /// 도면 item 삭제
        /// </summary>
        /// <param name="converter_id"></param>
        /// <param name="controller_id"></param>
        public void Remove(ushort converter_id, byte controller_id)
        {
            string key = string.Format("{0}|{1}", converter_id, controller_id);

            // A pair that is not present is ignored, so Remove can be called repeatedly without
            // error.
            if (this.FPPInfoList.ContainsKey(key))
            {
                this.FPPInfoList.Remove(key);
            }
        }
        public void Clear()
        {
            this.FPPInfoList.Clear();
        }
        public FPPInfo FindFPPInfo(ushort converter_id, byte controller_id)
        {
            // Stays null when the pair is not stored, so callers must check the result before
            // using it.
            FPPInfo info = null;
            string key = string.Format("{0}|{1}", converter_id, controller_id);

            if (this.FPPInfoList.ContainsKey(key))
                info = this.FPPInfoList[key];

            return info;
        }
        #endregion
    }

    /// <summary>
    /// Describes one placed item: the converter and controller ids it stands for, a title, the
    /// panel key and its rectangle. None of the setters check their values, so negative or zero
    /// sizes are accepted.
    /// </summary>
    public class FPPInfo
    {
        private UInt16 converter_id;
        private Byte controller_id;
        private string title;
        private string panel_key; // PanelTemplate 의 Panel Key

        #region [Member variable]
        private double x;
        private double y;
        private double width;
        private double height;
        #endregion

        #region [Property]
        public UInt16 ConverterID { get { return converter_id; } set { converter_id = value; } }
        public Byte ControllerID { get { return controller_id; } set { controller_id = value; } }
        public string Title { get { return title; } set { title = value; } }
        public string PanelKey { get { return panel_key; } set { panel_key = value; } }
        public double X { get { return x; } set { x = value; } }
        public double Y { get { return y; } set { y = value; } }
        public double Width { get { return width; } set { width = value; } }
        public double Height { get { return height; } set { height = value; } }  
        #endregion

        #region [Constructor]
        public FPPInfo()
        {
            // The parameterless constructor sets both ids and all four geometry values to zero and
            // both strings to empty. This avoids leaving the strings null.
            this.ConverterID = 0;
            this.ControllerID = 0;
            this.Title = string.Empty;
            this.PanelKey = string.Empty;
            this.X = 0;
            this.Y = 0;
            this.Width = 0;
            this.Height = 0;
        }
        public FPPInfo(UInt16 converter_id, Byte controller_id, string title, string panel_key, double x, double y, double width, double height)
        {
            this.ConverterID = converter_id;
            this.ControllerID = controller_id;
            this.Title = title;
            this.PanelKey = panel_key;
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }
        #endregion
    }
}
