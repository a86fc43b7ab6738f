/// <summary>
/// What a frame asks or answers.
/// </summary>
internal enum FrameType : byte
{
    ReadData,
    ReadPicture,
    Answer,
    Error
}
