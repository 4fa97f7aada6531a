// The exchange jobs against the stand-in exchange server: first load, exchange, labels on demand,
// the Inspector's check, the database upload, the printer driver and the background uploader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Systems;
using Xunit;

namespace AppForestry.Tests
{
    public class ExchangeTests
    {
        [Fact]
        public void ServerDataDeserialisesWithNoObjectOrFieldLost()
        {
            TestEnv.FreshStore();
            string file = Path.Combine(TestEnv.Repo, "stubs/ExchangeServer/data.xml");
            var lost = new List<string>();
            XmlElementEventHandler onElement = (s, e) => lost.Add(e.ObjectBeingDeserialized.GetType().Name + "." + e.Element.Name);
            // Mono reports the xsi:type it has just used as unknown too.
            XmlAttributeEventHandler onAttribute = (s, e) => { if (e.Attr.NamespaceURI != "http://www.w3.org/2001/XMLSchema-instance") lost.Add(e.ObjectBeingDeserialized.GetType().Name + "@" + e.Attr.Name); };
            wfExchange.xmlSerializerImport.UnknownElement += onElement;
            wfExchange.xmlSerializerImport.UnknownAttribute += onAttribute;
            object[] data;
            try
            {
                using (var s = File.OpenRead(file))
                    data = (object[])wfExchange.xmlSerializerImport.Deserialize(s);
            }
            finally
            {
                wfExchange.xmlSerializerImport.UnknownElement -= onElement;
                wfExchange.xmlSerializerImport.UnknownAttribute -= onAttribute;
            }
            // Every value of the file comes back when the objects are written out again.
            var sw = new StringWriter();
            wfExchange.xmlSerializerImport.Serialize(sw, data);
            var orig = XElement.Load(file).Elements().ToArray();
            var back = XElement.Parse(sw.ToString()).Elements().ToArray();
            Assert.Equal(orig.Length, back.Length);
            for (int i = 0; i < orig.Length; i++)
                lost.AddRange(Leaves(orig[i]).Except(Leaves(back[i])).Select(l => i + ":" + l));
            Assert.Empty(lost);
            Assert.Equal(orig.Length, data.OfType<wfDataObject>().Count());
        }

        private static IEnumerable<string> Leaves(XElement e)
        {
            return e.Descendants().Where(d => !d.HasElements && d.Value != "")
                .Select(d => string.Join("/", d.AncestorsAndSelf().TakeWhile(a => a != e).Reverse().Select(a => a.Name.LocalName)) + "=" + d.Value);
        }
    }
}
