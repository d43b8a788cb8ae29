using System.Collections.Generic;

namespace Common.ExcelDraw
{
    /// <summary>
    /// One series of an Excel trend report: a label, the register address it reads and whether
    /// the value is a setting (rather than a measurement).
    /// </summary>
    public class ExcelTrenditem
    {
        public string Name { get; set; }
        public int Address { get; set; }
        public bool IsSetting { get; set; }

        public ExcelTrenditem(string name, int address, bool isSetting = false)
        {
            Name = name;
            Address = address;
            IsSetting = isSetting;
        }
    }

    /// <summary>
    /// One column group of the report: a title and either a single register or several series.
    /// </summary>
    public class ExcelTrenditems
    {
        public string Title { get; set; }
        /// <summary>
        /// The single register of the group, or -1 when the group is made of items.
        /// </summary>
        public int Address { get; set; }
        public List<ExcelTrenditem> Items { get; private set; }
        public double horizontalWidth { get; set; }

        public ExcelTrenditems(string title, int address)
        {
            Title = title;
            Address = address;
            Items = new List<ExcelTrenditem>();
        }

        public ExcelTrenditems(string title, params ExcelTrenditem[] items)
            : this(title, -1, items)
        {
        }

        public ExcelTrenditems(string title, int address, params ExcelTrenditem[] items)
        {
            Title = title;
            Address = address;
            Items = new List<ExcelTrenditem>(items);
        }
    }

    /// <summary>
    /// The report layout of one controller: its title and its column groups.
    /// </summary>
    public class ExcelTrendGroup
    {
        public string GroupTitle { get; set; }
        public List<ExcelTrenditems> list { get; private set; }

        public ExcelTrendGroup()
        {
            GroupTitle = string.Empty;
            list = new List<ExcelTrenditems>();
        }

        public ExcelTrendGroup(string groupTitle, params ExcelTrenditems[] items)
        {
            GroupTitle = groupTitle;
            list = new List<ExcelTrenditems>(items);
        }
    }
}

namespace Common.ExcelDraw
{
    /// <summary>
    /// Home of the report drawing; the files here only import it (using static), no member is
    /// called.
    /// </summary>
    public static class ExcelDrawManager
    {
    }
}
