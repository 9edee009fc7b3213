/*
 * Pairs a localizable text with a non-localizable text of the same message; both are fixed at
 * construction.
 */
namespace RALVORA.Driver.Hardware.Socket
{
    internal class Message
    {
        public Message(string localizable, string notLocalizable)
        {
            Localizable = localizable;
            NotLocalizable = notLocalizable;
        }

        public string Localizable { get; private set; }
        public string NotLocalizable { get; private set; }
    }
}
