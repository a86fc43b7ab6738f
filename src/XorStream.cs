/*
 * A Stream wrapper that XORs every byte with a key built from the mask and the byte's position, so
 * reading back at the same positions undoes a write. Every other member passes straight through to
 * the inner stream. Read and Write take the inner Position before transferring data, so the inner
 * stream must support Position, and the key sequence follows its offset.
 */
using System;
using System.IO;

sealed class XorStream : Stream {
  readonly int mask;
  Stream inner;
  public XorStream(Stream stream, int mask) {
    SetInnerStream(stream);
    this.mask = mask;
  }

  public Stream GetInnerStream() {
    return this.inner;
  }

  void SetInnerStream(Stream stream) {
    this.inner = stream;
  }

  public override bool CanRead {
    get {
      return this.GetInnerStream().CanRead;
    }
    
  }
  public override bool CanSeek {
    get {
      return this.GetInnerStream().CanSeek;
    }
    
  }
  public override bool CanWrite {
    get {
      return this.GetInnerStream().CanWrite;
    }
    
  }
  public override void Flush() {
    this.GetInnerStream().Flush();
  }
  public override long Length {
    get {
      return this.GetInnerStream().Length;
    }
    
  }
  public override long Position {
    get {
      return this.GetInnerStream().Position;
    }
    set {
      this.GetInnerStream().Position = value;
    }
  }
  /// <summary>
  /// The key is the mask ORed with the position, cut to the low byte: mask 0x10 at position 5 gives
  /// 0x15, so 0x41 becomes 0x54.
  /// </summary>
  byte Transform(byte value, long seed) {
    byte key = (byte)((uint)mask | seed);
    return (byte)(value ^ key);
  }

  /// <summary>
  /// Encodes a copy, so the caller's buffer is left unchanged.
  /// </summary>
  public override void Write(byte[] buffer, int offset, int count) {
    byte[] enc = new byte[count];
    Buffer.BlockCopy(buffer, offset, enc, 0, count);
    long seed = this.Position;
    for (int i = 0; i < count; i++) {
      enc[i] = Transform(enc[i], seed + i);
    }
    this.GetInnerStream().Write(enc, 0, count);
  }
  /// <summary>
  /// Decodes only the bytes actually read and stores them from offset in the caller's buffer.
  /// </summary>
  public override int Read(byte[] buffer, int offset, int count) {
    long seed = this.Position;
    byte[] dec = new byte[count];
    int read = this.GetInnerStream().Read(dec, 0, count);
    for (int i = 0; i < read; i++) {
      buffer[i + offset] = Transform(dec[i], seed + i);
    }
    return read;
  }
  public override long Seek(long offset, SeekOrigin origin) {
    return this.GetInnerStream().Seek(offset, origin);
  }

  public override void SetLength(long value) {
    this.GetInnerStream().SetLength(value);
  }

}
