/*
 * Saves and loads a player list as a binary file in the app's persistent data folder. plistSave
 * writes a count, then one presence flag per entry and, for each TeamManagement, its shirt number
 * and name followed by four floats. plistLoad reads that layout back in the same order and
 * replaces GameConstants.teamPlayerList. WriteText and ReadText put a boolean flag before each
 * string so that null strings survive the round trip.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class PlayerListStorage : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void plistSave(ArrayList playerList)
	{
		using FileStream file=File.Create(Application.persistentDataPath+"/PlayerListInfo.dat");
		BinaryWriter writer = new BinaryWriter(file);
		for(int i=0;GameConstants.teamPlayerList != null && i<GameConstants.teamPlayerList.Count;i++)
			   {
			
			TeamManagement tm = (TeamManagement) GameConstants.teamPlayerList[i];

			}
		// The count comes first so plistLoad can size its list, and -1 lets it tell a null list
		// from an empty one (0).
		writer.Write(playerList == null ? -1 : playerList.Count);
		if (playerList != null)
		{
			foreach (object entry in playerList)
			{
				TeamManagement player = entry as TeamManagement;
				// A false flag marks an entry that is null or not a TeamManagement. plistLoad adds
				// a null entry for it, so list positions stay the same.
				writer.Write(player != null);
				if (player == null)
					continue;
				WriteText(writer, player.ShirtNumber);
				WriteText(writer, player.PlayerName);
				// These four floats must stay in this order to match the four ReadSingle calls in
				// plistLoad.
				writer.Write(player.Aggression);
				writer.Write(player.Dribling);
				writer.Write(player.Physical);
				writer.Write(player.BallControl);
			}
		}
		writer.Flush();
		file.Close();
	}

	/// <summary>
	/// Replaces GameConstants.teamPlayerList with the file contents; does nothing when the file is
	/// absent. A saved count of -1 sets the list to null.
	/// </summary>
	public static void plistLoad()
	{
		if(File.Exists(Application.persistentDataPath+"/PlayerListInfo.dat"))
		{
			
			using FileStream file = File.Open(Application.persistentDataPath+"/PlayerListInfo.dat",FileMode.Open);
			BinaryReader reader = new BinaryReader(file);
			int count = reader.ReadInt32();
			ArrayList loadedList = null;
			if (count >= 0)
			{
				loadedList = new ArrayList(count);
				for (int j = 0; j < count; j++)
				{
					if (!reader.ReadBoolean())
					{
						loadedList.Add(null);
						continue;
					}
					string num = ReadText(reader);
					string name = ReadText(reader);
					float aggression = reader.ReadSingle();
					float dribling = reader.ReadSingle();
					float physical = reader.ReadSingle();
					float ballControl = reader.ReadSingle();
					loadedList.Add(new TeamManagement(num, name, aggression, dribling, physical, ballControl));
				}
			}
			GameConstants.teamPlayerList=loadedList;

			for(int i=0;GameConstants.teamPlayerList != null && i<GameConstants.teamPlayerList.Count;i++)
			{
				
				TeamManagement tm = (TeamManagement) GameConstants.teamPlayerList[i];
				
			}

			file.Close();
			}
		}

	private static void WriteText(BinaryWriter writer, string text)
	{
		writer.Write(text != null);
		if (text != null)
			writer.Write(text);
	}

	private static string ReadText(BinaryReader reader)
	{
		return reader.ReadBoolean() ? reader.ReadString() : null;
	}
}
