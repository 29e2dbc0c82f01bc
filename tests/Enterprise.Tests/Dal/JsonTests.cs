/*
 * Tests the JSON helpers: serializing with camelCase names and enum names as text, reading back,
 * writing to a file, temporary files that remove themselves on dispose, and emptiness checks on
 * JSON tokens.
 */
using System.IO;
using System.Threading.Tasks;
using DesignData.FileHelper;
using DesignData.JsonHelper;
using Newtonsoft.Json.Linq;
using Platform.Nemesis.DAL.Models;
using Xunit;

namespace Enterprise.Tests.Dal
{
    public class JsonTests
    {
        [Fact]
        public async Task JsonAndTemporaryFilesRoundTrip()
        {
            var bim = new BimObject { BuildingID = "b1", LinkToMesh = "mesh.glb", Type = BimObjectType.Ifc };

            var json = bim.AsJson();
            // Property names come out camelCase and the enum as its name, not its number.
            Assert.Equal("{\"buildingID\":\"b1\",\"linkToMesh\":\"mesh.glb\",\"type\":\"Ifc\"}", json);
            Assert.Equal(BimObjectType.Ifc, json.FromJson<BimObject>().Type);

            using (var target = new TempFile())
            {
                bim.WriteJson(target.FileInfo.FullName);
                // Trim allows for whitespace after the JSON in the written file.
                Assert.Equal(json, File.ReadAllText(target.FileInfo.FullName).Trim());
            }

            string path;
            // The bytes are written to a new temporary file, and disposing the returned TempFile
            // deletes it, as the check after the block shows.
            using (var file = await new byte[] { 1, 2, 3 }.SaveToTemporaryFileAsync())
            {
                path = file.FileInfo.FullName;
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
            }
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void EmptyTokensAndNullValues()
        {
            // Empty arrays, empty objects, empty strings and null tokens count as empty; an array
            // with one element does not.
            Assert.True(JToken.Parse("[]").IsNullOrEmpty());
            Assert.True(JToken.Parse("{}").IsNullOrEmpty());
            Assert.True(JToken.Parse("\"\"").IsNullOrEmpty());
            Assert.True(JValue.CreateNull().IsNullOrEmpty());
            Assert.False(JToken.Parse("[0]").IsNullOrEmpty());
            // A null object serializes to an empty string rather than "null".
            Assert.Equal(string.Empty, ((object)null).ToJson());
        }
    }
}
