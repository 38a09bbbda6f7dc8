// Size classes of parts (from the block_db categories, ordered small to large, stickers last) and what the parts lists show for each.
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    public enum PartType
    {
        Small,
        Large,
        Sticker
    }

    public class PartTypeInfo
    {
        public Color BgColor { get; private set; }
        public Color CornerColor { get; private set; }
        public string CornerText { get; private set; }
        public string TipText { get; private set; }

        public PartTypeInfo SetBgColor(Color color)
        {
            BgColor = color;
            return this;
        }

        public PartTypeInfo SetCornerColor(Color color)
        {
            CornerColor = color;
            return this;
        }

        public PartTypeInfo SetCornerText(string text)
        {
            CornerText = text;
            return this;
        }

        public PartTypeInfo SetTipText(string text)
        {
            TipText = text;
            return this;
        }
    }
}
