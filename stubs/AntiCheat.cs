// Replacement for the Anti-Cheat Toolkit asset (CodeStage.AntiCheat), written for this project:
// the obscured types hold their value xor-ed with a random key, convert to and from the plain
// type both ways and print as the plain value; ObscuredPrefs stores on PlayerPrefs.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    static class Keys
    {
        static readonly System.Random random = new System.Random();
        internal static int Next() => random.Next(1, int.MaxValue);
    }

    public struct ObscuredInt
    {
        readonly int key, hidden;
        ObscuredInt(int value) { key = Keys.Next(); hidden = value ^ key; }
        int Value => hidden ^ key;
        public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
        public static implicit operator int(ObscuredInt value) => value.Value;
        public static ObscuredInt operator ++(ObscuredInt v) => new ObscuredInt(v.Value + 1);
        public static ObscuredInt operator --(ObscuredInt v) => new ObscuredInt(v.Value - 1);
        public override string ToString() => Value.ToString();
    }

    public struct ObscuredLong
    {
        readonly long key, hidden;
        ObscuredLong(long value) { key = Keys.Next(); hidden = value ^ key; }
        long Value => hidden ^ key;
        public static implicit operator ObscuredLong(long value) => new ObscuredLong(value);
        public static implicit operator long(ObscuredLong value) => value.Value;
    }

    public struct ObscuredFloat
    {
        readonly int key, hidden;
        ObscuredFloat(float value) { key = Keys.Next(); hidden = BitConverter.SingleToInt32Bits(value) ^ key; }
        float Value => BitConverter.Int32BitsToSingle(hidden ^ key);
        public static implicit operator ObscuredFloat(float value) => new ObscuredFloat(value);
        public static implicit operator float(ObscuredFloat value) => value.Value;
        public override string ToString() => Value.ToString();
    }

    public struct ObscuredBool
    {
        readonly int key, hidden;
        ObscuredBool(bool value) { key = Keys.Next(); hidden = (value ? 1 : 0) ^ key; }
        bool Value => (hidden ^ key) == 1;
        public static implicit operator ObscuredBool(bool value) => new ObscuredBool(value);
        public static implicit operator bool(ObscuredBool value) => value.Value;
        public override string ToString() => Value.ToString();
    }

    // The game only declares a field of it.
    public struct ObscuredString { }

    public static class ObscuredPrefs
    {
        /// <summary>
        /// Values go to PlayerPrefs unencrypted under their own keys, unlike the toolkit, which
        /// encrypts what it stores.
        /// </summary>
        public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
        public static int GetInt(string key) => PlayerPrefs.GetInt(key, 0);
        public static void SetBool(string key, bool value) => PlayerPrefs.SetInt(key, value ? 1 : 0);
        public static bool GetBool(string key) => PlayerPrefs.GetInt(key, 0) == 1;
        public static void SetString(string key, string value) => PlayerPrefs.SetString(key, value);
        public static string GetString(string key) => PlayerPrefs.GetString(key, "");
        public static void Save() => PlayerPrefs.Save();
        public static void DeleteAll() => PlayerPrefs.DeleteAll();
    }
}
