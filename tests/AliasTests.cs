/*
 * Checks that scanning AliasAttribute's assembly finds exactly the expected DTO for each alias,
 * and that an alias built from a Type is its bare name.
 */
using BelroTra;
using BelroTra.Attributes;
using System;
using System.Linq;
using System.Reflection;
using Xunit;

public class AliasTests {
    [Theory]
    [InlineData("ChatUser", typeof(ChatUserDTO))]
    [InlineData("Group", typeof(GroupDTO))]
    [InlineData("Guid", typeof(GuidDTO))]
    [InlineData("Nick", typeof(NickResDTO))]
    [InlineData("User", typeof(UserDTO))]
    public void EachDtoIsFoundByItsAlias(string alias, Type expected) {
        Type[] found = typeof(AliasAttribute).Assembly.GetTypes()
            .Where(t => t.GetCustomAttribute<AliasAttribute>()?.Alias == alias).ToArray();
        // Comparing whole arrays also fails when a second type carries the same alias.
        Assert.Equal(new[] { expected }, found);
    }

    [Fact]
    public void TypeAliasIsTheBareTypeName() {
        Assert.Equal("GuidDTO", new AliasAttribute(typeof(GuidDTO)).Alias);
    }
}
