/*
 * Reads and writes the whole image with BinaryFormatter, with an ImageRoot as the root of the
 * object graph. The static objects list exists only during a Load or SaveImage call. Count adds
 * each distinct object it is given, and the list's size becomes the reported object count.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

namespace Kernel
{
internal class ImageLoader : Vm
{
    internal static ArrayList objects;

    internal ImageLoader()
    {
        objects = null;
    }

    internal static void Count(object obj)
    {
        if (!objects.Contains(obj)) objects.Add(obj);
    }

    internal bool Load(string imageName) {
        // Count needs the list set, so it is created before anything else, even before the file
        // check.
        objects = new ArrayList();
        if ((imageName == null) || (!File.Exists(imageName)))
            return false;
        Vm.ImageFilename = imageName;
        BinaryFormatter formatter = new BinaryFormatter();
        // The deserialized root is not kept; loading depends on what ImageRoot's constructor
        // assigns.
        using (Stream reader = File.Open(ImageFilename, FileMode.Open,
            FileAccess.Read, FileShare.None))
            formatter.Deserialize(reader);
        Console.WriteLine("image saved " + VmBase.dateSaved);
        Console.WriteLine(objects.Count + " objects read");
        objects = null;
        return true;

    }

    internal int SaveImage() {
        objects = new ArrayList();
        BinaryFormatter formatter = new BinaryFormatter();
        using (Stream writer = File.Open(ImageFilename, FileMode.Create,
            FileAccess.Write, FileShare.None))
            formatter.Serialize(writer, new ImageRoot());
        int answer = objects.Count;
        objects = null;
        return answer;

    }
}

}
