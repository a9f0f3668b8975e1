// Stand-in for DevExpress.Utils.SuperToolTip and its items: a tooltip made of a title and text items, shown as a
// plain tooltip whose text is the items' texts, one per line.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Utils
{
    public class SuperToolTip
    {
        public SuperToolTip()
        {
            Items = new ToolTipItemCollection();
        }

        public DefaultBoolean AllowHtmlText { get; set; }

        public ToolTipItemCollection Items { get; private set; }

        /// <summary>
        /// The text shown when the pointer rests on the owner: every item's text on its own line.
        /// </summary>
        public override string ToString()
        {
            return string.Join("\r\n", Items.Select(ItemTemp => ItemTemp.Text).Where(TextTemp => !string.IsNullOrEmpty(TextTemp)));
        }
    }

    public abstract class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem
    {
    }

    public class ToolTipItemCollection : List<BaseToolTipItem>
    {
        public ToolTipItem Add(string Text)
        {
            ToolTipItem Item = new ToolTipItem { Text = Text };
            Add(Item);
            return Item;
        }
    }
}
