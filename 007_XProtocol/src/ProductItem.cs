/*
 * Groups protocols under one product that has a name and a code, keeping them in a dictionary
 * keyed by string. AddProtocol builds a Protocol from its parts and stores it under the key
 * argument, the two RemoveProtocol overloads delete an entry, and FindProtocol looks one up.
 * Adding an existing key throws, while removing or finding an absent key does nothing or returns
 * null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using XLanguage;
using XProtocol.FPPProcess;

namespace XProtocol
{
    public class ProductItem
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _controller;

        public string Code
        {
            get { return _controller; }
            set { _controller = value; }
        }

        private Dictionary<string, Protocol> _protocol;

        /// <summary>
        /// Callers can read and edit the dictionary in place, but only this class can replace it;
        /// both constructors create an empty one, so it is not null after construction.
        /// </summary>
        public Dictionary<string, Protocol> Protocols
        {
            get { return _protocol; }
            private set { _protocol = value; }
        }

        public ProductItem()
        {
            Name = string.Empty;
            Code = string.Empty;
            this.Protocols = new Dictionary<string, Protocol>();
        }

        public ProductItem(string name, string code)
        {
            this.Name = name;
            this.Code = code;
            this.Protocols = new Dictionary<string, Protocol>();
        }

        public Protocol AddProtocol(string name, string version, string controller,
            ushort start, ushort end,
            string key, string remark, int length, string panelkey)
        {
            var protocol = new Protocol(name, version, controller,
                start, end,
                key, remark, length, panelkey);

            // Dictionary.Add throws on a key already present or a null key, and in that case the
            // newly built protocol is not stored.
            this.Protocols.Add(key, protocol);
            return protocol;
        }

        /// <summary>
        /// Removes by the protocol's Key rather than by reference, so an entry under that key is
        /// dropped even if it is a different Protocol object; a null protocol is ignored.
        /// </summary>
        public void RemoveProtocol(Protocol protocol)
        {
            if (protocol == null) return;
            Protocol q = null;
            if (this.Protocols.TryGetValue(protocol.Key, out q))
            {
                this.Protocols.Remove(protocol.Key);
            }
        }

        /// <summary>
        /// A missing key is ignored, but a null key makes the lookup throw.
        /// </summary>
        public void RemoveProtocol(string key)
        {
            Protocol q = null;
            if (this.Protocols.TryGetValue(key, out q))
            {
                this.Protocols.Remove(key);
            }
        }

        /// <summary>
        /// Returns null when the key is absent, because TryGetValue sets the out value to its
        /// default on a miss.
        /// </summary>
        public Protocol FindProtocol(string key)
        {
            Protocol protocol = null;
            this.Protocols.TryGetValue(key, out protocol);
            return protocol;
        }
    }
}
