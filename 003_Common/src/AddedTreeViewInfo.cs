namespace Common
{
    /// <summary>
    /// Tree view에 element 추가와 관련된 정보 제공
    /// </summary>
    public class AddedTreeViewInfo
    {
        /// <summary>
        /// Key which is used for generating Treeview Item when new element is added
        /// </summary>
        public string TreeviewItemKey { get; set; }

        /// <summary>
        /// 객체 생성자
        /// </summary>
        public AddedTreeViewInfo()
        {
            // Starts as an empty string rather than null, so callers can read it before any key is
            // assigned.
            TreeviewItemKey = string.Empty;
        }
    }
}
