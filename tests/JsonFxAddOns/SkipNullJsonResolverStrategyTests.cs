/*
 * Checks the JSON written with SkipNullJsonResolverStrategy. Null fields and properties are left
 * out, while value-type fields stay even at zero. Members equal to their DefaultValue attribute
 * are left out as well, and keys appear in declaration order in the expected strings.
 */
using System.ComponentModel;
using JsonFx.AddOns;
using JsonFx.Json;
using JsonFx.Serialization;
using Xunit;

namespace Tests.JsonFxAddOns
{
    public class SkipNullJsonResolverStrategyTests
    {
        public class Person
        {
            public string name;
            public int age;
            public int? nick { get; set; }
            public int zero;
        }

        public class WithDefaults
        {
            [DefaultValue("none")]
            public string label;
            [DefaultValue(7)]
            public int count;
        }

        static string write(object o)
        {
            return new JsonWriter(new DataWriterSettings(new SkipNullJsonResolverStrategy())).Write(o);
        }

        [Fact]
        public void nullMembersAreLeftOutAndValueTypesKept()
        {
            var json = write(new Person { name = null, age = 3, nick = null, zero = 0 });
            // The nullable nick is dropped like the null name, while zero is kept although it is
            // 0.
            Assert.Equal("{\"age\":3,\"zero\":0}", json);
        }

        [Fact]
        public void theBaseRuleStillAppliesToNonNullValues()
        {
            Assert.Equal("{}", write(new WithDefaults { label = "none", count = 7 }));
            Assert.Equal("{\"label\":\"x\",\"count\":8}", write(new WithDefaults { label = "x", count = 8 }));
        }
    }
}
