/*
 * Checks lookup of tools by number in a DinTool list through DinToolAdmin, then round-trips the
 * list through XmlSerializer, with a radius correction on one tool and none on the other.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using De.Selmerex.Source;
using Xunit;

namespace De.Selmerex.Source.Tests
{
    public class DinToolTests
    {
        [Fact]
        public void ToolTable_FindsByNumberAndComesBackFromXml()
        {
            RadiusCorrection vCorrection = new RadiusCorrection();
            vCorrection.RadiusType = RadiusType.Left;
            List<DinTool> vTools = new List<DinTool>
            {
                new DinTool { T = 3, Name = "Mill 3", Diameter = 3.5, Activ = true, RadiusCorrection = vCorrection },
                new DinTool { T = 7, Name = "Drill 7" }
            };
            DinToolAdmin vAdmin = new DinToolAdmin();
            Assert.True(vAdmin.Exists(vTools, 7));
            Assert.False(vAdmin.Exists(vTools, 5));
            // Get returns a nullable, hence the .Value; a number no tool has and a null number
            // both give null.
            Assert.Equal("Mill 3", vAdmin.Get(vTools, 3).Value.Name);
            Assert.Null(vAdmin.Get(vTools, 5));
            Assert.Null(vAdmin.Get(vTools, null));

            XmlSerializer vSerializer = new XmlSerializer(typeof(List<DinTool>));
            StringWriter vWriter = new StringWriter();
            vSerializer.Serialize(vWriter, vTools);
            // The test expects Activ to be left out of the XML, so the first tool reads back false
            // though it was written true, while the nested RadiusCorrection survives and the unset
            // one stays null.
            Assert.DoesNotContain("Activ", vWriter.ToString());
            List<DinTool> vBack = (List<DinTool>)vSerializer.Deserialize(new StringReader(vWriter.ToString()));
            Assert.Equal(2, vBack.Count);
            Assert.False(vBack[0].Activ);
            Assert.Equal(3.5, vBack[0].Diameter);
            Assert.Equal(RadiusType.Left, vBack[0].RadiusCorrection.RadiusType);
            Assert.True(vBack[0].RadiusCorrection.On);
            Assert.Null(vBack[1].RadiusCorrection);
            Assert.Equal("Drill 7", vBack[1].Name);
        }
    }
}
