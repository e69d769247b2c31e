namespace DalvaNix.Gui.Reflection
{
    using System;

    /// <summary>
    /// Describes a GUI class, property or field for tools that read the GUI by reflection: options,
    /// a default value written as code, using directives, a number. It only keeps what it is given.
    /// The int constructors take the options as their bit values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class AttribInfo : Attribute
    {
        [Flags]
        public enum Options
        {
            Public = 1,
            Fake = 2,
            Readonly = 4,
            Hidden = 8,
            NoAttribs = 16
        }

        public enum UsingDirectives
        {
            Add
        }

        public AttribInfo(Options options, UsingDirectives usingDirectives, int number)
        {
            this.Flags = options;
            this.Usings = usingDirectives;
            this.Number = number;
        }

        public AttribInfo(Options options, string defaultValue)
        {
            this.Flags = options;
            this.DefaultValue = defaultValue;
        }

        public AttribInfo(Options options, int number)
        {
            this.Flags = options;
            this.Number = number;
        }

        public AttribInfo(Options options) : this(options, null) { }
        public AttribInfo(int options) : this((Options)options) { }
        public AttribInfo(int options, string defaultValue) : this((Options)options, defaultValue) { }
        public AttribInfo(int options, UsingDirectives usingDirectives) : this((Options)options, usingDirectives, 0) { }

        public Options Flags { get; private set; }
        public string DefaultValue { get; private set; }
        public UsingDirectives Usings { get; private set; }
        public int Number { get; private set; }
    }
}
