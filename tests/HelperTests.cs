/*
 * Checks that the serializable dictionaries and hash set keep their entries across a serialize and
 * deserialize pass, and that the ogre store shows the image of the item the game selects.
 */
using UnityEngine;
using UnityHawk;
using UnityEngine.UI;
using Xunit;

public class HelperTests : HostTest
{
    static T Reload<T>(T d) where T : ISerializationCallbackReceiver
    {
        // Runs both callbacks in the order a save and load would, without writing anything out.
        d.OnBeforeSerialize();
        d.OnAfterDeserialize();
        return d;
    }

    [Fact]
    public void SerializableDictionariesSurviveSerialisation()
    {
        var strings = new StringStringDictionary { ["a"] = "b" };
        var colours = new StringColorArrayDictionary { ["c"] = new[] { Color.red, Color.green } };
        var set = new StringHashSet();
        set.Add("x");
        Assert.Equal(("b", 1f, true, false), (Reload(strings)["a"], Reload(colours)["c"][1].g, Reload(set).Contains("x"), set.Contains("y")));
    }

    [Fact]
    public void OgreStoreShowsTheImageOfTheSelectedItem()
    {
        var (emulator, image, b) = (Add<Emulator>(), Add<RawImage>(), new Texture2D(1, 1));
        Add<Jul17OgreStore>(s => (s.emulator, s.targetImage, s.itemImages[1], s.itemImages[2]) = (emulator, image, new Texture2D(1, 1), b));
        // SetItemId is a Lua handler; item 2's texture must reach the RawImage after a frame.
        Assert.Equal("xxx", emulator.CallLua("SetItemId", "2"));
        Host.Frame();
        Assert.Same(b, image.texture);
    }
}
