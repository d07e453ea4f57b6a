/*
 * Drives the scene from text commands. It fixes the culture, builds the level, and runs one frame.
 * It then reads standard input line by line and dispatches each line by its first word. A dotted
 * command names a scene object and then a chain of public members: its first member picks the
 * component, and Apply walks the rest by reflection, reading, setting or calling the last one. Any
 * exception ends only its own command, whose message is printed before the next line is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine's part for one level: builds its scene, runs its first frame, then runs the
/// commands typed on standard input, one a line, until the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The invariant culture makes "2.5" parse as two and a half, and values print with a dot,
        // whatever the machine's locale is.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Level.Build();
        Frames.Run(1);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            try
            {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // A method called through reflection has its exception wrapped in a
                // TargetInvocationException, so the inner one carries the script's own message.
                Console.WriteLine((e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }

    /// <summary>
    /// wait S; move NAME X Y; show NAME; or NAME.MEMBER[.MEMBER...] [VALUE], which calls the last
    /// member with VALUE, sets it to VALUE, or prints it when no VALUE is given.
    /// </summary>
    static void Run(string[] words)
    {
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "wait" && words.Length == 2)
        {
            // Seconds become whole frames: if Frames.Rate were 50, "wait 0.1" would run 5 frames.
            Frames.Run((int)Math.Round(float.Parse(words[1]) * Frames.Rate));
        }
        else if (words[0] == "move" && words.Length == 4)
        {
            // This sets the world position, and children are moved by the same amount.
            Scene(words[1]).transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), 0);
        }
        else if (words[0] == "show" && words.Length == 2)
        {
            Console.WriteLine(Show(Scene(words[1])));
        }
        else if (words[0].Contains('.') && words.Length <= 2)
        {
            var path = words[0].Split('.');
            // The first word names a scene object, not a component. For "GameManager.AddPoints
            // 50", the component taken is the first one on the GameManager object that has a
            // public member called AddPoints.
            var owner = Scene(path[0]).GetComponents<Component>().FirstOrDefault(c => Member(c.GetType(), path[1]) != null)
                ?? throw new ArgumentException("unknown member: " + path[1]);
            // The index starts at 1 because path[0] was used up naming the object.
            Apply(owner, path, 1, words.Length == 2 ? words[1] : null);
        }
        else
        {
            throw new ArgumentException("unknown command: " + string.Join(' ', words));
        }
    }

    static GameObject Scene(string name) => Level.Find(name) ?? throw new ArgumentException("unknown name: " + name);

    /// <summary>
    /// Only the first member of that name is returned, so for a method this serves to test that the
    /// member exists and what kind it is. Apply picks the overload itself.
    /// </summary>
    static MemberInfo Member(Type type, string name) => type.GetMember(name, BindingFlags.Public | BindingFlags.Instance).FirstOrDefault();

    /// <summary>Returns target, changed, so that a struct on the way is written back.</summary>
    static object Apply(object target, string[] path, int i, string value)
    {
        var member = Member(target.GetType(), path[i]) ?? throw new ArgumentException("unknown member: " + path[i]);
        if (i < path.Length - 1)
        {
            // Intermediate members are read as fields or properties; a null one stops the chain
            // with "is none".
            var child = Get(target, member) ?? throw new ArgumentException(path[i] + " is none");
            var changed = Apply(child, path, i + 1, value);
            // A struct arrives here as a boxed copy, so the change has to be written back. For
            // EnemyE12.EndValueDie.y -4, the boxed Vector3 is changed and then stored back into
            // EndValueDie.
            if (child.GetType().IsValueType)
            {
                Set(target, member, changed);
            }
            return target;
        }
        // The overload is chosen by name and argument count: zero when no value is given, one
        // otherwise.
        var method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == path[i] && m.GetParameters().Length == (value == null ? 0 : 1));
        if (method != null)
        {
            var result = method.Invoke(target, value == null ? null : new[] { Value(value, method.GetParameters()[0].ParameterType) });
            // Void methods return null, so only methods that return something print a result.
            if (result != null)
            {
                Console.WriteLine(result);
            }
        }
        else if (member is MethodInfo)
        {
            // The member is a method, but it has no overload that matches the number of words
            // given.
            throw new ArgumentException(path[i] + (value == null ? " needs a value" : " takes no value"));
        }
        else if (value == null)
        {
            Console.WriteLine(Get(target, member));
        }
        else
        {
            // The text is converted to the member's declared type before it is stored.
            Set(target, member, Value(value, member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType));
        }
        return target;
    }

    static object Get(object target, MemberInfo member) => member is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)member).GetValue(target);

    static void Set(object target, MemberInfo member, object value)
    {
        if (member is FieldInfo f)
        {
            f.SetValue(target, value);
        }
        else
        {
            ((PropertyInfo)member).SetValue(target, value);
        }
    }

    /// <summary>true or false, a number, or a scene object's name for a Transform.</summary>
    static object Value(string text, Type type) =>
        type == typeof(Transform) ? Scene(text).transform : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

    /// <summary>
    /// Whether it is active, position, rotation z, tag and layer, then its components' public
    /// fields and properties of plain types.
    /// </summary>
    static string Show(GameObject shown)
    {
        var t = shown.transform;
        // Rotation shows only the z angle, with at most two decimals, such as 90 or 12.5.
        var parts = new List<string> { $"{shown.name}: active {shown.activeSelf}, position {t.position}, rotation {t.rotation.eulerAngles.z:0.##}, tag {shown.tag}, layer {shown.layer}" };
        // The Transform is left out because the header already shows its position and rotation.
        foreach (var component in shown.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            parts.Add(component.GetType().Name + " " + string.Join(' ', Plain(component, "", true)));
        }
        return string.Join(" | ", parts);
    }

    static IEnumerable<string> Plain(object owner, string prefix, bool nested)
    {
        // Members declared by these base types are hidden. Behaviour is not in the list, so a
        // script's enabled flag is still shown.
        var engine = new[] { typeof(Object), typeof(Component), typeof(MonoBehaviour) };
        foreach (var member in owner.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
            .Where(m => (m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0) && !engine.Contains(m.DeclaringType)))
        {
            var value = Get(owner, member);
            if (value is Object asset)
            {
                // The overloaded == makes a destroyed engine object show as none rather than by
                // its name.
                yield return $"{prefix}{member.Name}={(asset == null ? "none" : asset.name)}";
            }
            else if (value == null || value is string || value.GetType().IsValueType)
            {
                yield return $"{prefix}{member.Name}={value ?? "none"}";
            }
            else if (nested && !(value is IEnumerable))
            {
                // Other class values are expanded one level under a dotted prefix, such as
                // EnemyState.Frozen=False. Passing false stops any deeper expansion, and
                // collections are never expanded.
                foreach (var inner in Plain(value, prefix + member.Name + ".", false))
                {
                    yield return inner;
                }
            }
        }
    }
}
