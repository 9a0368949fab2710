using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>The effects that can be used: the built-in ones and those of the plug-in assemblies.</summary>
    public static class rgbEffectsClass
    {
        static readonly Dictionary<string, Type> s_Effects =
            new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
            {
                { "Solid", typeof(SolidEffect) },
                { "Bars", typeof(BarsEffect) },
                { "Twinkle", typeof(TwinkleEffect) },
                { "Shimmer", typeof(ShimmerEffect) },
            };

        /// <summary>The names of all known effects, sorted.</summary>
        public static List<string> EffectNames
        {
            get
            {
                lock (s_Effects)
                {
                    return s_Effects.Values.Select(t => CreateEffect(t).Name).OrderBy(n => n).ToList();
                }
            }
        }

        /// <summary>A new effect of that name with its default settings, or null if none is known.</summary>
        public static EffectBaseClass CreateEffect(string name)
        {
            Type t;
            lock (s_Effects)
            {
                if (name == null || !s_Effects.TryGetValue(name.Trim(), out t)) return null;
            }
            return CreateEffect(t);
        }

        /// <summary>The effect an effect string describes, or null for an empty string or an unknown effect.</summary>
        public static EffectBaseClass ParseEffect(string effect)
        {
            if (string.IsNullOrEmpty(effect)) return null;
            string[] fields = effect.Split(',');
            EffectBaseClass e = CreateEffect(fields[0]);
            if (e != null) e.LoadFields(fields, 1);
            return e;
        }

        static EffectBaseClass CreateEffect(Type t)
        {
            return (EffectBaseClass)Activator.CreateInstance(t);
        }

        /// <summary>
        /// Loads every public, non-abstract EffectBaseClass subclass (with a public parameterless
        /// constructor) from the assemblies (*.dll) in the folder.
        /// </summary>
        /// <returns>One line per problem, or an empty string.</returns>
        public static string LoadEffectPlugins(string pluginFolder)
        {
            StringBuilder errors = new StringBuilder();
            string[] files;
            try
            {
                files = Directory.GetFiles(pluginFolder, "*.dll");
            }
            catch (Exception ex)
            {
                return pluginFolder + ": " + ex.Message;
            }
            foreach (string file in files)
            {
                try
                {
                    Assembly asm = Assembly.LoadFrom(file);
                    foreach (Type t in asm.GetExportedTypes())
                    {
                        if (t.IsAbstract || !t.IsSubclassOf(typeof(EffectBaseClass)) || t.GetConstructor(Type.EmptyTypes) == null)
                        {
                            continue;
                        }
                        string name = CreateEffect(t).Name;
                        if (string.IsNullOrEmpty(name) || !name.All(char.IsLetterOrDigit))
                        {
                            errors.AppendLine(Path.GetFileName(file) + ": " + t.FullName + " has an invalid effect name \"" + name + "\".");
                            continue;
                        }
                        lock (s_Effects)
                        {
                            Type known;
                            if (s_Effects.TryGetValue(name, out known) && known != t)
                            {
                                errors.AppendLine(Path.GetFileName(file) + ": an effect named \"" + name + "\" is already loaded.");
                                continue;
                            }
                            s_Effects[name] = t;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ReflectionTypeLoadException rtle = ex as ReflectionTypeLoadException;
                    string msg = rtle != null && rtle.LoaderExceptions.Length > 0 ? rtle.LoaderExceptions[0].Message : ex.Message;
                    errors.AppendLine(Path.GetFileName(file) + ": " + msg);
                }
            }
            return errors.ToString();
        }
    }
}
