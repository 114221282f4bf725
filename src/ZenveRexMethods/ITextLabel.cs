/*
 * Declares creation of a text label and get/set pairs for its colour, range, see-through flag and
 * text, with each get and set taking the label's NetHandle.
 */
using ZenveRexAPI;

namespace ZenveRexAPI
{
    public interface ITextLabel
    {
        /// <summary>
        /// entitySeethrough defaults to false and dimension to uint.MaxValue, whereas CreateVehicle
        /// defaults dimension to 0.
        /// </summary>
        TextLabel CreateTextLabel(string text, Vector3 pos, float range, float size, int font, Color color,
            bool entitySeethrough = false, uint dimension = uint.MaxValue);

        Color GetTextLabelColor(NetHandle label);

        float GetTextLabelRange(NetHandle label);

        bool GetTextLabelSeethrough(NetHandle label);

        string GetTextLabelText(NetHandle label);

        /// <summary>
        /// Colour is read back as one Color but set as four separate int channels, alpha included.
        /// </summary>
        void SetTextLabelColor(NetHandle label, int red, int green, int blue, int alpha);

        void SetTextLabelRange(NetHandle label, float newRange);

        void SetTextLabelSeethrough(NetHandle label, bool seethrough);

        void SetTextLabelText(NetHandle label, string newText);
    }
}
