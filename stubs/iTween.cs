// Stand-in for iTween (tweens): a tween puts its object at the end state at once. ScaleTo and MoveTo
// set the given x, y, z (local when "islocal" is true); ScaleFrom and MoveFrom end where the object
// already is.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        target.transform.localScale = EndPoint(target.transform.localScale, args);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (args["islocal"] is bool local && local)
            target.transform.localPosition = EndPoint(target.transform.localPosition, args);
        else
            target.transform.position = EndPoint(target.transform.position, args);
    }

    public static void ScaleFrom(GameObject target, Hashtable args) { }

    public static void MoveFrom(GameObject target, Hashtable args) { }

    private static Vector3 EndPoint(Vector3 from, Hashtable args)
    {
        return new Vector3(Axis(args, "x", from.x), Axis(args, "y", from.y), Axis(args, "z", from.z));
    }

    private static float Axis(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : current;
    }
}
