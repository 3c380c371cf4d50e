/*
 * Registers attached dependency properties that let any UIElement carry extra values: three
 * integers, a start bit and a bit count stored as bytes, and a string. Each property has a static
 * Set and Get pair that wraps UIElement.SetValue and GetValue. Values can be assigned in XAML as
 * Prop.Name="..." or from code, and read back later by code that handles those elements. No
 * property has a change callback, so setting a value only stores it.
 */
using Microsoft.Win32;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace SHU_BR8
{
    public class Prop : DependencyObject
    {
        //__EEP_Key
        public static readonly DependencyProperty EEPProperty =
            DependencyProperty.RegisterAttached("EEP", typeof(int), typeof(Prop), new PropertyMetadata());

        public static void SetEEP(UIElement element, int value)
        {
            element.SetValue(EEPProperty, value);
        }
        public static int GetEEP(UIElement element)
        {
            // GetValue returns object, and the unboxing cast succeeds because the registration
            // only accepts int values.
            return (int)element.GetValue(EEPProperty);
        }
        //__EEP_Key

        //___Bit_

        public static readonly DependencyProperty StartBitProperty =
            DependencyProperty.RegisterAttached("StartBit", typeof(byte), typeof(Prop), new PropertyMetadata());

        public static void SetStartBit(UIElement element, byte value)
        {
            element.SetValue(StartBitProperty, value);
        }
        public static byte GetStartBit(UIElement element)
        {
            return (byte)element.GetValue(StartBitProperty);
        }

        //___Bit_

        //__BitCount_
        public static readonly DependencyProperty BitCountProperty =
           DependencyProperty.RegisterAttached("BitCount", typeof(byte), typeof(Prop), new PropertyMetadata());

        public static void SetBitCount(UIElement element, byte value)
        {
            element.SetValue(BitCountProperty, value);
        }
        public static byte GetBitCount(UIElement element)
        {
            return (byte)element.GetValue(BitCountProperty);
        }
        //__BitCount_
        //__TAG_
        public static readonly DependencyProperty TagProperty =
           DependencyProperty.RegisterAttached("Tag", typeof(string), typeof(Prop), new PropertyMetadata());

        public static void SetTag(UIElement element, string value)
        {
            element.SetValue(TagProperty, value);
        }
        public static string GetTag(UIElement element)
        {
            return (string)element.GetValue(TagProperty);
        }
        //__TAG_

        #region _DATA_
        public static readonly DependencyProperty SecondEEPProperty =
            DependencyProperty.RegisterAttached("SecondEEP", typeof(int), typeof(Prop), new PropertyMetadata());

        public static void SetSecondEEP(UIElement element, int value)
        {
            element.SetValue(SecondEEPProperty, value);
        }
        public static int GetSecondEEP(UIElement element)
        {
            return (int)element.GetValue(SecondEEPProperty);
        }

        public static readonly DependencyProperty ThirdEEPProperty =
            DependencyProperty.RegisterAttached("ThirdEEP", typeof(int), typeof(Prop), new PropertyMetadata());

        public static void SetThirdEEP(UIElement element, int value)
        {
            element.SetValue(ThirdEEPProperty, value);
        }
        public static int GetThirdEEP(UIElement element)
        {
            return (int)element.GetValue(ThirdEEPProperty);
        }

        #endregion _DATA_

    }
}
