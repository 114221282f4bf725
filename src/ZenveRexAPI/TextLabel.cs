/*
 * Text label entity whose text, colour, see-through flag and range are read and written through
 * NAPI.TextLabel on each access.
 */
using System;

namespace ZenveRexAPI
{
    public class TextLabel : Entity
    {
        internal TextLabel(NetHandle handle) : base(handle) { }

        #region Properties

        public string Text { get => NAPI.TextLabel.GetTextLabelText(this); set => NAPI.TextLabel.SetTextLabelText(this, value); }
        /// <summary>
        /// The setter passes red, green, blue, then alpha, unlike Marker's setter, which puts alpha
        /// first.
        /// </summary>
        public Color Color { get => NAPI.TextLabel.GetTextLabelColor(this); set => NAPI.TextLabel.SetTextLabelColor(this, value.Red, value.Green, value.Blue, value.Alpha); }
        public bool Seethrough { get => NAPI.TextLabel.GetTextLabelSeethrough(this); set => NAPI.TextLabel.SetTextLabelSeethrough(this, value); }
        public float Range { get => NAPI.TextLabel.GetTextLabelRange(this); set => NAPI.TextLabel.SetTextLabelRange(this, value); }

        #endregion Properties
    }
}
