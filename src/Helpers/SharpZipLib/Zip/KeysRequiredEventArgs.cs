/*
 * Event data that carries a file name and an optional key byte array. The Key setter lets a
 * handler supply or replace the key for the event's raiser to read back.
 */
using System;

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
  internal class KeysRequiredEventArgs : EventArgs
  {
    #region Fields

    private bool _isDisposed = false;
    private string fileName;
    private byte[] key;

    internal bool IsDisposed
    {
      get
      {
        return this._isDisposed;
      }
    }

    #endregion Fields

    #region Internal Methods

    /// <summary>
    /// Sets the key reference to null and flags the instance; repeat calls do nothing.
    /// </summary>
    internal void Dispose()
    {
      if (!this._isDisposed)
      {
        this.key = null;
        GC.ReRegisterForFinalize(this);
        this._isDisposed = true;
      }
    }

    #endregion Internal Methods

    #region Constructors

    /// <summary>
    /// Initialise a new instance of <see cref="KeysRequiredEventArgs"></see>
    /// </summary>
    /// <param name="name"></param>
    public KeysRequiredEventArgs(string name)
    {
      this.fileName = name;
    }

    /// <summary>
    /// The array is stored by reference, so changes made through the caller's array show through
    /// Key. The one-argument constructor leaves Key null.
    /// </summary>
    public KeysRequiredEventArgs(string name, byte[] keyValue)
    {
      this.fileName = name;
      this.key = keyValue;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Gets the file name
    /// </summary>
    public string FileName
    {
      get
      {
        return this.fileName;
      }
    }

    /// <summary>
    /// Gets or sets the key value
    /// </summary>
    public byte[] Key
    {
      get
      {
        return this.key;
      }
      set
      {
        this.key = value;
      }
    }

    #endregion Properties
  }
}
