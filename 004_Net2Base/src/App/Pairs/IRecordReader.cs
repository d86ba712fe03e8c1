/*
 * Disposable reader contract exposing id-to-name maps, entry writes, a count, label and text, code
 * and id arrays, and an enable switch.
 */
using System;
using System.Collections.Generic;

namespace App.Pairs
{
    public interface IRecordReader : IDisposable
    {
        Dictionary<int, string> GetNameMap(string filter, int id);

        Dictionary<int, string> GetAllNames();

        void SetEntry(int id, string name, string value, int flags);

        int GetCount();

        string GetLabel();

        string GetText();

        int[] GetCodes();

        int[] GetIds();

        void SetEnabled(bool enabled);
    }
}
