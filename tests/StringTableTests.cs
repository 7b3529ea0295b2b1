/*
 * One test reads every public static parameterless string accessor of StringTable by reflection.
 * It checks that each text is present and free of NUL characters, that the texts the other tests
 * compare are distinct, and that the trait lists match NationManager's own arrays.
 */
using System.Linq;
using System.Reflection;
using App.Text;
using Xunit;

public class StringTableTests
{
    [Fact]
    public void EveryAccessorReadsATextAndTheComparedTextsDiffer()
    {
        // Accessors whose names start with CachedText are left out, and 807 others must remain.
        MethodInfo[] accessors = typeof(StringTable).GetMethods(BindingFlags.Public | BindingFlags.Static)
            .Where(m => m.ReturnType == typeof(string) && m.GetParameters().Length == 0 && !m.Name.StartsWith("CachedText")).ToArray();
        Assert.Equal(807, accessors.Length);
        foreach (MethodInfo accessor in accessors)
        {
            var text = (string)accessor.Invoke(null, null);
            Assert.False(string.IsNullOrEmpty(text), accessor.Name);
            Assert.DoesNotContain('\0', text);
        }

        string[] cards = { StringTable.s(), StringTable.t(), StringTable.u(), StringTable.v(), StringTable.w(), StringTable.x(), StringTable.y(), StringTable.z(), StringTable.ba() };
        Assert.Equal(9, cards.Distinct().Count());
        string[] scenes = { StringTable.cf(), StringTable.eo(), StringTable.jx(), StringTable.sn(), StringTable.bbv(), StringTable.bkd() };
        Assert.Equal(6, scenes.Distinct().Count());

        // NationManager is created directly, without a host, only to read its trait arrays.
        var manager = new NationManager();
        Assert.Equal(5, StringTable.leaderTraits.Distinct().Count());
        Assert.Equal(3, StringTable.terrainTraits.Distinct().Count());
        Assert.All(StringTable.leaderTraits, t => Assert.Contains(t, manager.leaderTrait));
        Assert.All(StringTable.terrainTraits, t => Assert.Contains(t, manager.terrainTrait));
    }
}
