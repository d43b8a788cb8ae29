namespace XProtocol
{
    /// <summary>
    /// Set types a view hands to SetValueForController (set_type), telling the host what kind of
    /// write it is. DO is a digital-output bit write: the type BaseDetailView's defrost and power-bit
    /// toggles send (2).
    /// </summary>
    public enum DefProtocol : byte
    {
        DO = 2,
    }
}
