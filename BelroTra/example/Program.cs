/*
 * Finds the class in AliasAttribute's assembly whose alias equals the first argument, creates it,
 * converts each Name=value argument to that property's type and sets it, then prints the alias,
 * the full type name and every property's value; an unknown alias or property returns 1.
 */
using BelroTra.Attributes;
using System;
using System.Linq;
using System.Reflection;

// The receiving end: builds the DTO that travels under <alias> and sets the properties given.
if (args.Length == 0 || args.Skip(1).Any(a => !a.Contains('='))) {
    Console.Error.WriteLine("usage: <alias> [<Property>=<value> ...]");
    return 1;
}

Type type = typeof(AliasAttribute).Assembly.GetTypes()
    .FirstOrDefault(t => t.GetCustomAttribute<AliasAttribute>()?.Alias == args[0]);
if (type == null) {
    Console.WriteLine($"No class carries the alias '{args[0]}'.");
    return 1;
}

object dto = Activator.CreateInstance(type);
foreach (string arg in args.Skip(1)) {
    // Splitting into at most two parts keeps any later '=' in the value, so "Note=a=b" sets Note
    // to "a=b".
    string[] pair = arg.Split('=', 2);
    PropertyInfo property = type.GetProperty(pair[0]);
    if (property == null) {
        Console.WriteLine($"{type.FullName} has no property '{pair[0]}'.");
        return 1;
    }
    property.SetValue(dto, Convert.ChangeType(pair[1], property.PropertyType));
}

Console.WriteLine(string.Join(" ", new[] { args[0], type.FullName }
    .Concat(type.GetProperties().Select(p => $"{p.Name}={p.GetValue(dto)}"))));
return 0;
