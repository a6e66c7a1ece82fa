using UnityEngine;
using UnityHawk;
using UnityEngine.UI;
using Xunit;

public class HelperTests : HostTest
{
    static T Reload<T>(T d) where T : ISerializationCallbackReceiver
    {
        d.OnBeforeSerialize();
        d.OnAfterDeserialize();
        return d;
    }

    [Fact]
    public void SerializableDictionariesSurviveSerialisation()
    {
        var strings = new StringStringDictionary();
        strings["a"] = "b";
        Assert.Equal("b", Reload(strings)["a"]);
        var colours = new StringColorArrayDictionary();
        colours["c"] = new[] { Color.red, Color.green };
        Assert.Equal(Color.green.g, Reload(colours)["c"][1].g);
        var set = new StringHashSet();
        set.Add("x");
        Assert.True(Reload(set).Contains("x"));
        Assert.False(set.Contains("y"));
    }

    [Fact]
    public void OgreStoreShowsTheImageOfTheSelectedItem()
    {
        var emulator = Add<Emulator>();
        Texture a = new Texture2D(1, 1), b = new Texture2D(1, 1);
        var image = Add<RawImage>();
        Add<Jul17OgreStore>(s =>
        {
            s.emulator = emulator;
            s.targetImage = image;
            s.itemImages[1] = a;
            s.itemImages[2] = b;
        });
        Assert.Equal("xxx", emulator.CallLua("SetItemId", "2"));
        Host.Frame();
        Assert.Same(b, image.texture);
    }
}
