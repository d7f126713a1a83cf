// Stand-in for the EnsoulSharp platform and the game: the menu UI. Root menus are shown as they are made; the host
// prints every item once after load and sets an item's value as the scenario asks.
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX;

namespace EnsoulSharp.SDK.MenuUI
{
    public enum Keys { G, J, T }

    public enum KeyBindType { Press, Toggle }

    public abstract class AMenuComponent
    {
        protected AMenuComponent(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        public string Name { get; }

        public string DisplayName { get; }

        public virtual AMenuComponent this[string name] => null;

        public T GetValue<T>() where T : AMenuComponent => (T)this;

        /// <summary>The value as the host prints it; null for what has none.</summary>
        internal virtual string ValueText => null;

        internal virtual void SetValue(string value) => throw new FormatException($"{Name} takes no value");
    }

    public class Menu : AMenuComponent
    {
        internal readonly List<AMenuComponent> Components = new List<AMenuComponent>();

        public Menu(string name, string displayName, bool isRootMenu = false) : base(name, displayName)
        {
            if (isRootMenu)
            {
                // A root menu is shown as soon as it is constructed here, while in the SDK a root
                // menu appears only after it is attached.
                Host.RootMenus.Add(this);
            }
        }

        /// <summary>The image beside the menu's name, as the host's menu shows it.</summary>
        public byte[] Logo { get; private set; }

        public override AMenuComponent this[string name] => Components.FirstOrDefault(c => c.Name == name);

        public T Add<T>(T component) where T : AMenuComponent
        {
            Components.Add(component);
            return component;
        }

        /// <summary>
        /// The image is only stored in this stub and is never drawn.
        /// </summary>
        public void SetLogo(byte[] image) => Logo = image;
    }

    public class MenuSeparator : AMenuComponent
    {
        public MenuSeparator(string name, string displayName) : base(name, displayName)
        {
        }
    }

    public class MenuBool : AMenuComponent
    {
        public MenuBool(string name, string displayName, bool defaultValue = true) : base(name, displayName) => Enabled = defaultValue;

        public bool Enabled { get; set; }

        internal override string ValueText => Enabled ? "true" : "false";

        internal override void SetValue(string value) => Enabled = bool.Parse(value);
    }

    public class MenuSlider : AMenuComponent
    {
        private int value;

        public MenuSlider(string name, string displayName, int value = 0, int minValue = 0, int maxValue = 100) : base(name, displayName)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            Value = value;
        }

        public int MinValue { get; }

        public int MaxValue { get; }

        public int Value
        {
            get => value;
            set => this.value = Math.Clamp(value, MinValue, MaxValue);
        }

        internal override string ValueText => Value.ToString();

        internal override void SetValue(string value) => Value = int.Parse(value);
    }

    public class MenuSliderButton : MenuSlider
    {
        public MenuSliderButton(string name, string displayName, int value = 0, int minValue = 0, int maxValue = 100, bool defaultValue = true)
            : base(name, displayName, value, minValue, maxValue) => Enabled = defaultValue;

        public bool Enabled { get; set; }

        internal override string ValueText => (Enabled ? "true " : "false ") + Value;

        internal override void SetValue(string value)
        {
            if (bool.TryParse(value, out var enabled))
            {
                Enabled = enabled;
            }
            else
            {
                Value = int.Parse(value);
            }
        }
    }

    public class MenuList : AMenuComponent
    {
        public MenuList(string name, string displayName, string[] items, int defaultIndex = 0) : base(name, displayName)
        {
            Items = items;
            Index = defaultIndex;
        }

        public string[] Items { get; }

        public int Index { get; set; }

        internal override string ValueText => Items[Index];

        internal override void SetValue(string value)
        {
            var index = int.Parse(value);
            Index = index >= 0 && index < Items.Length ? index : throw new FormatException($"{Name} has no item {index}");
        }
    }

    public class MenuKeyBind : AMenuComponent
    {
        /// <summary>The scenario holds or toggles the key by setting Active.</summary>
        public MenuKeyBind(string name, string displayName, Keys key, KeyBindType type, bool defaultValue = false) : base(name, displayName) => Active = defaultValue;

        /// <summary>
        /// The key and bind type passed to the constructor are not kept, so no key press ever
        /// changes Active; in the SDK the bind follows its key, held or toggled.
        /// </summary>
        public bool Active { get; set; }

        internal override string ValueText => Active ? "true" : "false";

        internal override void SetValue(string value) => Active = bool.Parse(value);
    }

    /// <summary>Items the host keeps shown on screen.</summary>
    public static class PermaShow
    {
        /// <summary>
        /// This stub prints the item's value once, when it is added, and later changes are not
        /// shown; the SDK keeps the item on screen with its current value.
        /// </summary>
        public static void AddPermashow(AMenuComponent item, string displayName = "", Color? color = null) =>
            Host.Print($"permashow {(string.IsNullOrEmpty(displayName) ? item.DisplayName : displayName)} = {item.ValueText}");
    }
}
