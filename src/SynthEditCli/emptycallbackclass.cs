/*
 * A no-op callback class and a folder description record.
 */
using Microsoft.Win32;


public class emptycallbackclass
{
    public void FunctionToCall()
    {

    }
}


public class folderInfo
{
    public string extention;
    public string description;
    public string current_folder;
}
