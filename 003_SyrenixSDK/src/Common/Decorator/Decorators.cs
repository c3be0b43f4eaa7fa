/*
 * Declares the attribute types that mark model classes and properties for reports, export, tracker
 * tables, table columns, summaries, printing, and the active and editor views, one namespace per
 * use. Each AttributeUsage fixes where an attribute may be placed and whether it may repeat, so a
 * misplaced one fails to compile. Some keep their values in public lower-case fields and others in
 * properties. Both can be set by name in attribute syntax, while constructor parameters, where
 * present, must be given in order. Values left unset keep their defaults: null for strings, 0 for
 * numbers and false for bools, unless an initializer says otherwise.
 */
using System;

namespace Syrenix.SDK.Common.Decorator
{
    // Declarations that describe how a model is shown in reports. They hold data only.

    [AttributeUsage(AttributeTargets.Property)]
    public class DecorateAttribute : Attribute
    {
        /// <summary>
        /// entityField is a plain string, so a misspelt name compiles and shows up only where the
        /// value is read.
        /// </summary>
        public string entityField;
    }

    /// <summary>
    /// AllowMultiple lets one class carry several ReportField declarations, one per column;
    /// columnWidth and precision stay 0 unless set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ReportFieldAttribute : Attribute
    {
        public string fieldCaption;
        public string targetColumn;
        public string emptyValue;
        public int columnWidth;
        public string dataType;
        public int precision;
        public string summary;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ReportDeclarationAttribute : Attribute
    {
        public string module;
        public string subtitle;
        /// <summary>
        /// autoTotalize starts true through its initializer, so a declaration that wants no totals
        /// has to set autoTotalize = false.
        /// </summary>
        public bool autoTotalize = true;
    }

    public static class PrinterConstants
    {
        public const string DECLARED_MODULE_EXPORT_REPORT = "export_report";
    }
}

namespace Syrenix.SDK.Common.Decorator.For_Export
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ExportFieldAttribute : Attribute
    {
        /// <summary>
        /// The public field and the Sequence property share one store, so [ExportField(sequence =
        /// 1)] and [ExportField(Sequence = 1)] set the same value.
        /// </summary>
        public int sequence;

        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ExportFieldNumericAttribute : Attribute
    {
        /// <summary>
        /// minValue and fractionDigits stay 0 and targetUnit stays null when not named.
        /// </summary>
        public string targetUnit;
        public double minValue;
        public int fractionDigits;
    }
}

namespace Syrenix.SDK.Common.Decorator.For_Track
{
    /// <summary>
    /// Allowed on both classes and properties, and repeatable, so one class may list several
    /// columns at once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public class TrackerTableAttribute : Attribute
    {
        public TrackerTableAttribute()
        {
        }

        /// <summary>
        /// decorateFormat may be left out, in which case it becomes "", while the parameterless
        /// constructor leaves DecorateFormat null; code that reads it may therefore see either
        /// value.
        /// </summary>
        public TrackerTableAttribute(string caption, string column, int width, string decorateFormat = "")
        {
            Caption = caption;
            Column = column;
            Width = width;
            DecorateFormat = decorateFormat;
        }

        public string Caption { get; set; }
        public string Column { get; set; }
        public int Width { get; set; }
        public string DecorateFormat { get; set; }
    }
}

namespace Syrenix.SDK.Common.Decorator.For_Table
{
    [AttributeUsage(AttributeTargets.Property)]
    public class NoDecorateAttribute : Attribute
    {
        /// <summary>
        /// DecorateKind and DecorateDataType are free strings, so any value compiles;
        /// DecorateLength is 0 when unset.
        /// </summary>
        public string DecorateKind { get; set; }
        public string DecorateDataType { get; set; }
        public int DecorateLength { get; set; }
    }

    public static class DecorateKindConstants
    {
        public const string TRACKER_TABLE_SUMMARY = "tracker_table_summary";
    }

    public static class DecorateDataTypeConstants
    {
        public const string CHAR = "char";
        public const string DECIMAL = "decimal";
        public const string DOUBLE = "double";
    }
}

namespace Syrenix.SDK.Common.Decorator.For_Summary
{
    public enum ViewDataType
    {
        TEXT,
        MONEY
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class SummaryFieldAttribute : Attribute
    {
        /// <summary>
        /// caption and column are required; Width stays 0 and DataType stays TEXT, the enum's first
        /// member, unless set by name.
        /// </summary>
        public SummaryFieldAttribute(string caption, string column)
        {
            Caption = caption;
            Column = column;
        }

        public string Caption { get; set; }
        public string Column { get; set; }
        public int Width { get; set; }
        public ViewDataType DataType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SummaryDeclarationAttribute : Attribute
    {
        public string Title { get; set; }
        public int Width { get; set; }
    }
}

namespace Syrenix.SDK.Common.Decorator.For_Print
{
    public static class PrintConstants
    {
        public const string SUBTITLE_DISPLAY_HEADER_BELOW = "header_below";
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PrintFieldAttribute : Attribute
    {
        public string Title { get; set; }
        public int Width { get; set; }
        public string Format { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class NoPrintFieldAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class PrintDeclarationAttribute : Attribute
    {
        public string Title { get; set; }
        public string Header { get; set; }
        public string HeaderFields { get; set; }
        public string HeaderFieldsAlias { get; set; }
        public string Footer { get; set; }
        /// <summary>
        /// PageWidth, BreakCount, PageSplitRows and HeaderRows are 0 when not set, so code that
        /// reads them sees 0 rather than a missing value.
        /// </summary>
        public int PageWidth { get; set; }
        public int BreakCount { get; set; }
        public int PageSplitRows { get; set; }
        public int HeaderRows { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class PrintSubTitleDeclarationAttribute : Attribute
    {
        public string Values { get; set; }
        public string DisplayMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PrintDataRowDeclarationAttribute : Attribute
    {
        public string Title { get; set; }
        public string SecondTitle { get; set; }
        public string ThirdTitle { get; set; }
        public string FourthTitle { get; set; }
        public bool AutoSequence { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class PrintClassificationGroupDeclarationAttribute : Attribute
    {
        /// <summary>
        /// Level is the only required argument; GroupColumn, Fields, FieldAliases and
        /// FooterTemplate stay null, and ClassificationBreakCount stays 0, unless named.
        /// </summary>
        public PrintClassificationGroupDeclarationAttribute(int level)
        {
            Level = level;
        }

        public int Level { get; set; }
        public string GroupColumn { get; set; }
        public string Fields { get; set; }
        public string FieldAliases { get; set; }
        public string FooterTemplate { get; set; }
        public int ClassificationBreakCount { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PrintClassificationGroupAggregateAttribute : Attribute
    {
        /// <summary>
        /// converter is optional and defaults to null, so
        /// [PrintClassificationGroupAggregate("col")] leaves Converter null.
        /// </summary>
        public PrintClassificationGroupAggregateAttribute(string column, string converter = null)
        {
            Column = column;
            Converter = converter;
        }

        public string Column { get; set; }
        public string Converter { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PrintSubSetDeclarationAttribute : Attribute
    {
        public string nameAlias;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PrintSummaryDeclarationAttribute : Attribute
    {
        public string dataSetAlias;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PrintColumnsAggregateAttribute : Attribute
    {
        /// <summary>
        /// All aggregated columns travel in one Columns string; splitting it is left to the code
        /// that reads it.
        /// </summary>
        public PrintColumnsAggregateAttribute(string columns)
        {
            Columns = columns;
        }

        public string Columns { get; set; }
    }
}

namespace Syrenix.SDK.Common.Decorator.For_Active
{
    /// <summary>
    /// rootNode and rootTitleField are fields here, as in EditorDeclarationAttribute; makeMini is
    /// false unless set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActiveDeclarationAttribute : Attribute
    {
        public string rootNode;
        public string rootTitleField;
        public bool makeMini;
    }
}

namespace Syrenix.SDK.Common.Decorator.For_Editor
{
    [AttributeUsage(AttributeTargets.Class)]
    public class EditorDeclarationAttribute : Attribute
    {
        public string rootNode;
        public string rootTitleField;
        /// <summary>
        /// undoOperateEnable and saveOperateEnable both start false, so each must be set to true by
        /// name.
        /// </summary>
        public bool undoOperateEnable;
        public bool saveOperateEnable;
    }
}
