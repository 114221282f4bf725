/*
 * Creates text labels and reads or changes their text, range, colour and see-through flag by
 * calling Bootstrapper.Rage with the label's handle value. Only creation checks the calling
 * thread. The getters convert native results into managed values.
 */
using System.Threading;
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public class TextLabel : Clean, ITextLabel
    {
        public ZenveRexAPI.TextLabel CreateTextLabel(string text, Vector3 pos, float range, float size, int font, Color color, bool entitySeethrough = false, uint dimension = uint.MaxValue)
        {
            // Creation is allowed only on the main thread. On any other thread,
            // API.NotThreadSafeFunc is called and null is returned.
            if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
            {
                API.NotThreadSafeFunc("CreateTextLabel");
                return null;
                
            }
            ushort id = Bootstrapper.Rage.CreateTextLabel(text, pos.X, pos.Y, pos.Z, font, color.ToInt32(), range, entitySeethrough, dimension);

            // The new label's numeric id is looked up in RAGE.Entities.TextLabels to return the
            // entity object.
            return RAGE.Entities.TextLabels.GetAt(id);
        }

        public void SetTextLabelText(NetHandle label, string newText)
        {
            Bootstrapper.Rage.SetTextLabelText(label.Value, newText);
        }

        public string GetTextLabelText(NetHandle label)
        {
            // The native call returns a pointer, which is read as a UTF-8 string.
            return System.Runtime.InteropServices.Marshal.PtrToStringUTF8(Bootstrapper.Rage.GetTextLabelText(label.Value));
        }

        public void SetTextLabelRange(NetHandle label, float newRange)
        {
            Bootstrapper.Rage.SetTextLabelRange(label.Value, newRange);
        }

        public float GetTextLabelRange(NetHandle label)
        {
            return Bootstrapper.Rage.GetTextLabelRange(label.Value);
        }

        public void SetTextLabelColor(NetHandle label, int red, int green, int blue, int alpha)
        {
            // The channels are packed into one integer with alpha in the highest byte and red in
            // the lowest. For example, red 255 with the others at 0 gives 255, and alpha 1 with
            // the others at 0 gives 16777216.
            Bootstrapper.Rage.SetTextLabelColor(label.Value, (alpha << 24) + (blue << 16) + (green << 8) + red);
        }

        public Color GetTextLabelColor(NetHandle label)
        {
            return new Color(Bootstrapper.Rage.GetTextLabelColor(label.Value));
        }

        public void SetTextLabelSeethrough(NetHandle label, bool seethrough)
        {
            Bootstrapper.Rage.SetTextLabelSeethrough(label.Value, seethrough);
        }

        public bool GetTextLabelSeethrough(NetHandle label)
        {
            return Bootstrapper.Rage.GetTextLabelSeethrough(label.Value);
        }
    }
}
