/*
 * Pairs a name with a download url and a crc32 checksum, and formats all three into one line for
 * display.
 */
using System;

[System.Serializable]
public class CDNMetaData
{
    // this field is not serialized
    [System.NonSerialized]    
    public string name;
    
    public string url;
    public uint crc32;

    public CDNMetaData( string name, string url, uint crc32 )
    {
        this.name = name;
        this.url = url;
        this.crc32 = crc32;
    }

    public override string ToString()
    {
        // For example, name "a", crc32 5 and url "u" give "a: crc32 = 5, url = u".
        return string.Format( "{0}: crc32 = {1}, url = {2}", name, crc32, url );
    }

}
