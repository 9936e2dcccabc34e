/*
 * Groups serializable ICommand types that each take a Stream in their constructor, along with
 * ReadFileStreamResult. ReadFileStreamResult is a plain serializable shape with a byte chunk, a
 * read count, an end flag and an error string. Each command keeps its stream in a readonly field,
 * so the stream can't be swapped after construction.
 */
using System;
using System.IO;
using ORM.Engine;

namespace Order.Common.Commands
{
    public static class FileStreamCommands
    {
        [Serializable]
        public class ReadFileStreamCommand : ICommand
        {
            #region Members

            private readonly Stream _fileStream;
            private readonly byte[] _buffer;

            #endregion

            #region Properties

            /// <summary>
            /// Fixed at 128 * 1024 = 131072 bytes. It is recomputed on every access but never
            /// changes.
            /// </summary>
            private long BufferSize
            {
                get { return 128 * 1024; }
            }
            #endregion

            #region Constructor

            public ReadFileStreamCommand(Stream stream)
            {
                _fileStream = stream;
            }

            #endregion

            #region Implementation of ICommand

            /// <summary>Выполняет комманду</summary>
            public object Execute()
            {
                throw new Exception("Not implemented.");
            }

            #endregion
        }

        /// <summary>
        /// The stream is held as a readonly reference, and only the constructor sets it.
        /// </summary>
        [Serializable]
        public class CloseRemotingStreamCommand : ICommand
        {
            private readonly Stream _stream;

            public CloseRemotingStreamCommand(Stream stream)
            {
                _stream = stream;
            }

            public object Execute()
            {
                throw new Exception("Not implemented.");
            }
        }

        [Serializable]
        public class ReadFileStreamResult
        {
            public byte[] FileChunk { get; set; }
            public int TotalRead { get; set; }
            public bool EndOfFile { get; set; }
            public string ErrorString { get; set; }
        }
    }
}
