// Stand-in for the platform's Word document worker (Rts library): it opens a Word template and
// fills its numbered table fields and bookmarks. Word itself is a host program that cannot be had:
// the stand-in keeps the document in memory (fields, bookmarks, inserted texts) and saves it as
// text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Rts
{
    public class DsWordWorker
    {
        /// <summary>The open document.</summary>
        public class WordDocument
        {
            private readonly DsWordWorker _owner;

            internal WordDocument(DsWordWorker owner)
            {
                _owner = owner;
            }

            /// <summary>Writes the document's text to the file.</summary>
            public void SaveAs(ref object fileName)
            {
                File.WriteAllText(fileName.ToString(), _owner.GetText(), Encoding.UTF8);
            }

            public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
            {
            }
        }

        /// <summary>The Word application the document is open in.</summary>
        public class WordApplication
        {
            public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
            {
            }
        }

        private readonly SortedDictionary<int, SortedDictionary<int, List<string>>> _fields = new SortedDictionary<int, SortedDictionary<int, List<string>>>();
        private readonly Dictionary<string, StringBuilder> _bookmarks = new Dictionary<string, StringBuilder>();
        private readonly List<string> _bookmarkOrder = new List<string>();
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();
        private string _currentBookmark;

        /// <summary>Opens the template; the document is available when the template file exists.</summary>
        public DsWordWorker(string templateFileName)
        {
            DocDllLoaded = !string.IsNullOrEmpty(templateFileName) && File.Exists(templateFileName);
            if (DocDllLoaded)
            {
                Document = new WordDocument(this);
                Doc = new WordApplication();
            }
        }

        /// <summary>The template was opened.</summary>
        public bool DocDllLoaded { get; private set; }

        public WordDocument Document { get; set; }

        public WordApplication Doc { get; set; }

        /// <summary>Puts the text into the field's cell of the table with the index, replacing it.</summary>
        public void InsertTableField(int field, string text, int index)
        {
            List<string> cell = Cell(field, index);
            cell.Clear();
            cell.Add(text ?? string.Empty);
        }

        /// <summary>Adds the text as a new line of the field's cell of the table with the index.</summary>
        public void AddTableField(int field, string text, int index)
        {
            Cell(field, index).Add(text ?? string.Empty);
        }

        private List<string> Cell(int field, int index)
        {
            SortedDictionary<int, List<string>> tables;
            if (!_fields.TryGetValue(field, out tables))
                _fields[field] = tables = new SortedDictionary<int, List<string>>();
            List<string> cell;
            if (!tables.TryGetValue(index, out cell))
                tables[index] = cell = new List<string>();
            return cell;
        }

        public void AddBookmark(string name)
        {
            if (!_bookmarks.ContainsKey(name))
            {
                _bookmarks[name] = new StringBuilder();
                _bookmarkOrder.Add(name);
            }
            _currentBookmark = name;
        }

        public void DeleteBookmark(string name)
        {
            _bookmarks.Remove(name);
            _bookmarkOrder.Remove(name);
            if (_currentBookmark == name)
                _currentBookmark = null;
        }

        /// <summary>Makes the bookmark the place where texts are inserted; an unknown bookmark throws.</summary>
        public void GotoBookmark(string name)
        {
            if (!_bookmarks.ContainsKey(name))
                throw new ArgumentException("Нет закладки " + name + ".", "name");
            _currentBookmark = name;
        }

        /// <summary>Sets the bookmark's text, or adds to it when append is set; creates the bookmark.</summary>
        public void SetBookmarkText(bool append, string name, string text)
        {
            AddBookmark(name);
            if (!append)
                _bookmarks[name].Clear();
            _bookmarks[name].Append(text);
        }

        /// <summary>Inserts the text of the file (in the folder) at the current bookmark; a missing file inserts its name.</summary>
        public void AddFileText(string fileName, string folder)
        {
            string path = string.IsNullOrEmpty(folder) ? fileName : Path.Combine(folder, fileName);
            string text = File.Exists(path) ? File.ReadAllText(path) : fileName;
            if (_currentBookmark == null)
                AddBookmark(string.Empty);
            _bookmarks[_currentBookmark].AppendLine(text);
        }

        /// <summary>Sets the value of the document parameter (the placeholder name) and returns it.</summary>
        public string GetParameter(string value, string name)
        {
            _parameters[name] = value;
            return value;
        }

        /// <summary>The document as text: parameters, table fields by number and index, bookmarks in order.</summary>
        internal string GetText()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> parameter in _parameters)
                text.AppendLine(parameter.Key + " " + parameter.Value);
            foreach (KeyValuePair<int, SortedDictionary<int, List<string>>> field in _fields)
                foreach (KeyValuePair<int, List<string>> cell in field.Value)
                    text.AppendLine("[" + field.Key + ":" + cell.Key + "] " + string.Join(Environment.NewLine, cell.Value.ToArray()));
            foreach (string name in _bookmarkOrder)
                text.AppendLine("{" + name + "} " + _bookmarks[name]);
            return text.ToString();
        }
    }
}
