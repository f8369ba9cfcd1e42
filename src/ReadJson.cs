/*
 * Parses one level from JSON text into static fields and lists on Contance, which other code reads
 * once ReadDataJson returns. The text is parsed, its data node is parsed again, and every value is
 * taken from data.level[numberlevel]. That covers size, title, spawn tables, forced spawns, boss
 * script, objects, star scores, colors, move limit, goals, boss health, mode, episode, conveyor
 * belts and numbered grid layers. Grid cells are keyed by strings that ReadString splits into
 * column and row. Some lists are recreated on every call, while others are replaced only when the
 * level's array or object has entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReadJson : MonoBehaviour
{

    private string jsonString;
    public TextAsset level;
    public void ReadDataJson(string json, int numberlevel)
    {
        // Runs before any field is read. The lists guarded by Count > 0 below keep whatever
        // ResetData leaves when the level omits that section.
        Contance.ResetData();
        SimpleJSON.JSONNode root;
        root = SimpleJSON.JSON.Parse(json);
        SimpleJSON.JSONNode data;
        // Serializes the data node back to text and parses it again, giving an equivalent tree
        // that every later lookup starts from.
        data = SimpleJSON.JSONNode.Parse(root["data"].ToString());

   
        // Every level value comes from data.level[numberlevel], so numberlevel is a zero-based
        // index into that array.
        Contance.width = data["level"][numberlevel]["width"].AsInt;
        Contance.height = data["level"][numberlevel]["height"].AsInt;
        // mot so file chua title
        Contance.TITLE = data["level"][numberlevel]["title"].Value;
        
        // Each entry gives a type and a percent read as a float; the new list replaces the old one
        // only when the array has entries.
        if (data["level"][numberlevel]["spawn_table"].Count > 0)
        {
            Contance.LIST_SPAWNTABLE = new List<P_SpawnTable>();
            for (int i = 0; i < data["level"][numberlevel]["spawn_table"].Count; i++)
             {
                P_SpawnTable P = new P_SpawnTable();
                P.Type_SpawnTable = data["level"][numberlevel]["spawn_table"][i]["type"].Value;
                P.Value_SpawnTable = data["level"][numberlevel]["spawn_table"][i]["percent"].AsFloat;
                // The key scan only tests whether a data key is present; without one, Data keeps
                // its default of 0.
                foreach(string s in data["level"][numberlevel]["spawn_table"][i].Keys)
                {
                    if(s=="data")
                    {
                        P.Data = data["level"][numberlevel]["spawn_table"][i]["data"].AsInt;
                    }
                }
                
                    Contance.LIST_SPAWNTABLE.Add(P);
             }
        }
        // The entry's color field is what gets stored as the queue value.
        if(data["level"][numberlevel]["forced_spawn_queue"].Count>0)
        {
            Contance.LIST_FORCEDSPAWNQUEUE = new List<P_ForcedSpawnQueue>();
            for (int i = 0; i < data["level"][numberlevel]["forced_spawn_queue"].Count; i++) 
            {
                P_ForcedSpawnQueue P = new P_ForcedSpawnQueue();
                P.Type_ForcedSpawnQueue = data["level"][numberlevel]["forced_spawn_queue"][i]["type"].Value;
                P.Value_ForcedSpawnQueue = data["level"][numberlevel]["forced_spawn_queue"][i]["color"].Value;
                Contance.LIST_FORCEDSPAWNQUEUE.Add(P);
            }
        }
       


        // Each pass assigns the same Contance.bossScripts, so after the loop it holds the last
        // array entry; with two entries only the second is kept.
        if (data["level"][numberlevel]["bossScripts"].Count > 0)
        {
            for (int i = 0; i < data["level"][numberlevel]["bossScripts"].Count; i++)
            {
                Contance.bossScripts = new P_BossScripts(
                data["level"][numberlevel]["bossScripts"][i]["quantity"].AsInt,
                data["level"][numberlevel]["bossScripts"][i]["data"].AsInt,
                data["level"][numberlevel]["bossScripts"][i]["object_type"].Value,
                data["level"][numberlevel]["bossScripts"][i]["delay"].AsInt,
                data["level"][numberlevel]["bossScripts"][i]["type"].Value,
                 data["level"][numberlevel]["bossScripts"][i]["spawn_time"].AsInt,
                data["level"][numberlevel]["bossScripts"][i]["color"].Value);
            }
        }
        // doc Object
        SimpleJSON.JSONNode objects = data["level"][numberlevel]["objects"];
        // Always recreated, unlike the guarded lists above. Each key of objects names a grid cell,
        // which ReadString turns into column and row.
        Contance.LIST_OBJECT = new List<P_Object>();
        foreach (string s in objects.Keys)
        {
            Index index = ReadString(s);

            P_Object object_;
            object_ = new P_Object();
            object_.row_Object = index.row;
            object_.col_Object = index.col;
            // Type, data, color and modifierType are read without checking for the key, so a cell
            // missing one gets an empty string or 0.
            object_.type_Object = data["level"][numberlevel]["objects"][s]["type"].Value;
            object_.data_Object = data["level"][numberlevel]["objects"][s]["data"].AsInt;
            object_.color_Object = data["level"][numberlevel]["objects"][s]["color"].Value;
            object_.modifierType_Object = data["level"][numberlevel]["objects"][s]["modifierType"].Value;
            Contance.LIST_OBJECT.Add(object_);
            
            
        }
        
        // đọc điểm khi đạt sao
        
        for (int i = 0; i < data["level"][numberlevel]["scores"].Count; i++)
        {
            // Fills Contance.SCORES by position; PopupGame.CheckStars reads entries 0, 1 and 2 as
            // the one-, two- and three-star thresholds.
            Contance.SCORES[i] = data["level"][numberlevel]["scores"][i].AsInt;
        }
        // handle json colors
        if (data["level"][numberlevel]["colors"].Count > 0)
        {
            SimpleJSON.JSONNode colors = data["level"][numberlevel]["colors"];
            // Colors is a JSON object: each key becomes a color name and its value the float, in
            // the order the keys appear.
            Contance.LIST_COLOR = new List<P_Color>();
            foreach (string s in colors.Keys)
            {
                P_Color P;
                P = new P_Color();
                P.color = s;
              
               
                P.value = colors[s].AsFloat;
                Contance.LIST_COLOR.Add(P);
                
            }
        }
     
        // Only the first entry of the limit array is read, and only its value field.
        Contance.LIMIT = data["level"][numberlevel]["limit"][0]["value"].AsInt;

        //vật phải thu thập trong level
        if (data["level"][numberlevel]["goals"].Count > 0)
        {
            Contance.LIST_GOAL_OBJECT = new List<P_Goal_Object>();
            for (int i = 0; i < data["level"][numberlevel]["goals"].Count; i++)
            {
                
                SimpleJSON.JSONNode goal = data["level"][numberlevel]["goals"][i];
                  P_Goal_Object P;
                  P = new P_Goal_Object();
                  // Each known key sets its own field, so a goal lacking one keeps that field's
                  // default, and unknown keys are skipped.
                  foreach(string s in goal.Keys)
                  {
                
                      if(s.Equals("type"))
                      {
                          P.type_Goal_Object = data["level"][numberlevel]["goals"][i]["type"].Value;
                      }
                      else if(s.Equals("object_type"))
                      {
                          P.object_type_Goal_Object = data["level"][numberlevel]["goals"][i]["object_type"].Value;
                      }
                      else if (s.Equals("color"))
                      {
                          P.color_Goal_Object = data["level"][numberlevel]["goals"][i]["color"].Value;
                      }
                      else if(s.Equals("value"))
                      {
                          P.value_Goal_Object = data["level"][numberlevel]["goals"][i]["value"].AsInt;
                      }
                      
                  }
                  Contance.LIST_GOAL_OBJECT.Add(P);
            }
        }
        
        // bossMaxHealth
         Contance.bossMaxHealth = data["level"][numberlevel]["bossMaxHealth"].AsInt;
         // mode 
         Contance.MODE = data["level"][numberlevel]["mode"].Value;
        // episode

        Contance.EPISODE = data["level"][numberlevel]["episode"].AsInt;

        // lay du lieu layer
        // data (conveyor_belt)

        Contance.LIST_CONVEYOR_BELT = new List<P_Conveyor_Belt>();
        // Belt paths come from the level's data array; each entry stores a type plus from and to
        // rows and columns.
        if(data["level"][numberlevel]["data"].Count>0)
        {
            for(int i =0; i<data["level"][numberlevel]["data"].Count;i++)
            {
            P_Conveyor_Belt P;
            P = new P_Conveyor_Belt();
            P.type_Conveyor_Belt = data["level"][numberlevel]["data"][i]["type"].Value;
            P.to_column = data["level"][numberlevel]["data"][i]["to_column"].AsInt;
            P.from_column = data["level"][numberlevel]["data"][i]["from_column"].AsInt;
            P.to_row = data["level"][numberlevel]["data"][i]["to_row"].AsInt;
            P.from_row = data["level"][numberlevel]["data"][i]["from_row"].AsInt;
            Contance.LIST_CONVEYOR_BELT.Add(P);
            }
        }

        // Layer[2] (conveyor)
        Contance.LIST_OBJECT_CONVEYOR = new List<P_Conveyor>();
        // Layer keys are cell strings like the object keys. Conveyor data is kept as a string,
        // whereas ice, cracker and honey data are read as integers.
        if (data["level"][numberlevel]["layers"]["2"].Count > 0)
        {
            SimpleJSON.JSONNode layer = data["level"][numberlevel]["layers"]["2"];
            foreach (string s in layer.Keys)
            {
                Index index = ReadString(s);
                P_Conveyor conveyor;
                conveyor = new P_Conveyor();
                conveyor.row_Conveyor = index.row;
                conveyor.column_Conveyor = index.col;
                conveyor.type_Conveyor = layer[s]["type"].Value;
                conveyor.data_Conveyor = layer[s]["data"].Value;
                Contance.LIST_OBJECT_CONVEYOR.Add(conveyor);
            }
        }

        //Layer[19] (grid color)
        Contance.LIST_OBJECT_GRID_COLOR = new List<P_Color_Grid>();
        // Stores one color per listed grid cell.
        if (data["level"][numberlevel]["layers"]["19"].Count > 0)
        {
            SimpleJSON.JSONNode colorGrid = data["level"][numberlevel]["layers"]["19"];
            foreach (string s in colorGrid.Keys)
            {
                Index index = ReadString(s);
                P_Color_Grid colorGridTemporary;
                colorGridTemporary = new P_Color_Grid();
                colorGridTemporary.row_Color_Grid = index.row;
                colorGridTemporary.column_Color_Grid = index.col;
                colorGridTemporary.color_Color_Grid = colorGrid[s]["color"].Value;
                Contance.LIST_OBJECT_GRID_COLOR.Add(colorGridTemporary);
            }
        }
        //Layer[ice_cream_block] 4 độc popsicle
        Contance.LIST_POPSICLE = new List<P_Popsicle>();
        if (data["level"][numberlevel]["layers"]["4"].Count > 0)
        {
            SimpleJSON.JSONNode popsicle = data["level"][numberlevel]["layers"]["4"];
            foreach (string s in popsicle.Keys)
            {
                Index index = ReadString(s);
                P_Popsicle popsicleTemporary;
                popsicleTemporary = new P_Popsicle();
                popsicleTemporary.row_Popsicle = index.row;
                popsicleTemporary.col_Popsicle = index.col;
                popsicleTemporary.type_Popsicle = popsicle[s]["type"].Value;
                popsicleTemporary.data_Popsicle = popsicle[s]["data"].Value;
                Contance.LIST_POPSICLE.Add(popsicleTemporary);
            }
            // Set to the number of popsicle cells only when the layer has any; otherwise it keeps
            // its earlier value.
            Contance.popsiclesToCollect = Contance.LIST_POPSICLE.Count;
        }
        // Layer[8] ice
        Contance.LIST_OBJECT_ICE = new List<P_Object>();
        // Ice, cracker and honey cells share P_Object, each with row, column, type, integer data
        // and color.
        if (data["level"][numberlevel]["layers"]["8"].Count > 0)
        {
            SimpleJSON.JSONNode layer = data["level"][numberlevel]["layers"]["8"];
            foreach (string s in layer.Keys)
            {
                Index index = ReadString(s);
                P_Object ice;
                ice = new P_Object();
                ice.row_Object = index.row;
                ice.col_Object = index.col;
                ice.type_Object = layer[s]["type"].Value;
                ice.data_Object = layer[s]["data"].AsInt;
                ice.color_Object = layer[s]["color"].Value;
                Contance.LIST_OBJECT_ICE.Add(ice);
            }
        }
        // Layer[10] cracker
        Contance.LIST_OBJECT_CRACKER = new List<P_Object>();
        if (data["level"][numberlevel]["layers"]["10"].Count > 0)
        {
            SimpleJSON.JSONNode layer = data["level"][numberlevel]["layers"]["10"];
            foreach (string s in layer.Keys)
            {
                Index index = ReadString(s);
                P_Object crackerX;
                crackerX = new P_Object();
                crackerX.row_Object = index.row;
                crackerX.col_Object = index.col;
                crackerX.type_Object = layer[s]["type"].Value;
                crackerX.data_Object = layer[s]["data"].AsInt;
                crackerX.color_Object = layer[s]["color"].Value;
                Contance.LIST_OBJECT_CRACKER.Add(crackerX);
                // CRACK grows by each cracker cell's data. Example: cells with data 2 and 1 add 3.
                Contance.CRACK += crackerX.data_Object;
            }
        }
        // Layer[12] Honey
        Contance.LIST_OBJECT_HONEY = new List<P_Object>();
        if (data["level"][numberlevel]["layers"]["12"].Count > 0)
        {
            SimpleJSON.JSONNode layer = data["level"][numberlevel]["layers"]["12"];
            foreach (string s in layer.Keys)
            {
                Index index = ReadString(s);
                P_Object honeyX;
                honeyX = new P_Object();
                honeyX.row_Object = index.row;
                honeyX.col_Object = index.col;
                honeyX.type_Object = layer[s]["type"].Value;
                honeyX.data_Object = layer[s]["data"].AsInt;
                honeyX.color_Object = layer[s]["color"].Value;
                Contance.LIST_OBJECT_HONEY.Add(honeyX);
            }
        }
        //Layer[16] (block)
        if (data["level"][numberlevel]["layers"]["16"].Count > 0)
        {
            SimpleJSON.JSONNode block = data["level"][numberlevel]["layers"]["16"];
            // Blockers are stored as positions only, and the cell values are not read. The list is
            // replaced only when the layer has cells.
            Contance.LIST_INDEX_BLOCKER = new List<Index>();
            foreach (string s in block.Keys)
            {
                Index index = ReadString(s);
                Contance.LIST_INDEX_BLOCKER.Add(index);
            }
        }

        // layer[18]
        if (data["level"][numberlevel]["layers"]["18"].Count > 0)
        {
            SimpleJSON.JSONNode blockSpawner = data["level"][numberlevel]["layers"]["18"];
            Contance.LIST_OBJECT_18 = new List<P_Object_18>();
            Contance.LIST_PORTAL_INFO_18 = new List<P_Portal>();
            foreach (string s in blockSpawner.Keys)
            {
                Index index = ReadString(s);
                // Cells whose type is exactly "spawner" become P_Object_18 entries; any other type
                // becomes a P_Portal with integer data.
                if (blockSpawner[s]["type"].Value.Equals("spawner"))
                {
                    P_Object_18 spawner = new P_Object_18();
                    spawner.type = blockSpawner[s]["type"].Value;
                    spawner.row = index.row;
                    spawner.column = index.col;
                    // A spawner named "empty" keeps null forced-spawn, spawn-table and color
                    // lists; any other name has all three sections read.
                    if (!blockSpawner[s]["data"]["name"].Value.Equals("empty"))
                    {
                        if (blockSpawner[s]["data"]["forced_spawn_queue"].Count > 0)
                        {
                            // Each sublist is created only when its JSON has entries, so code
                            // using a spawner must allow null for the rest.
                            spawner.listForcedSpawn = new List<P_ForcedSpawnQueue>();

                            for (int i = 0; i < blockSpawner[s]["data"]["forced_spawn_queue"].Count; i++)
                            {
                                P_ForcedSpawnQueue forcedSpawn = new P_ForcedSpawnQueue();
                                forcedSpawn.Type_ForcedSpawnQueue = blockSpawner[s]["data"]["forced_spawn_queue"][i]["type"].Value;
                                forcedSpawn.Value_ForcedSpawnQueue = blockSpawner[s]["data"]["forced_spawn_queue"][i]["color"].Value;
                                spawner.listForcedSpawn.Add(forcedSpawn);
                            }
                        }
                        if (blockSpawner[s]["data"]["spawn_table"].Count > 0)
                        {
                            spawner.listSpawnTable = new List<P_SpawnTable>();
                            for (int i = 0; i < blockSpawner[s]["data"]["spawn_table"].Count; i++)
                            {
                                P_SpawnTable spawnTable = new P_SpawnTable();
                                spawnTable.Type_SpawnTable = blockSpawner[s]["data"]["spawn_table"][i]["type"].Value;
                                spawnTable.Value_SpawnTable = blockSpawner[s]["data"]["spawn_table"][i]["percent"].AsFloat;
                                // Uses the same presence test as the level spawn table: Data stays
                                // 0 unless the entry has a data key.
                                foreach (string D in blockSpawner[s]["data"]["spawn_table"][i].Keys)
                                {
                                    if (D == "data")
                                    {
                                        spawnTable.Data = blockSpawner[s]["data"]["spawn_table"][i]["data"].AsInt;
                                    }
                                }
                                spawner.listSpawnTable.Add(spawnTable);
                            }
                        }
                        if (blockSpawner[s]["data"]["colors"].Count > 0)
                        {
                            SimpleJSON.JSONNode colors = blockSpawner[s]["data"]["colors"];
                            spawner.listColor = new List<P_Color>();
                            foreach (string D in colors.Keys)
                            {
                                P_Color P;
                                P = new P_Color();
                                P.color = D;
                                P.value = colors[D].AsFloat;
                                spawner.listColor.Add(P);
                            }
                        }
                    }
                    // Added after its lists are filled, for named and empty spawners alike.
                    Contance.LIST_OBJECT_18.Add(spawner);
                }
                else
                {
                    P_Portal p = new P_Portal();
                    p.row = index.row;
                    p.column = index.col;
                    // Portal data is read as an integer, unlike a spawner's data object.
                    p.data = blockSpawner[s]["data"].AsInt;
                    p.type = blockSpawner[s]["type"].Value;
                    Contance.LIST_PORTAL_INFO_18.Add(p);
                }
            }
        }
    }
    Index ReadString(string s)
    {
        Index temp;
        temp = new Index();
        // A null key returns row and column 0.
        if (s != null)
        {
            char[] delimiterChar = { '_' };
            // Splits the cell key on underscores; the first part is the column and the second the
            // row. Example: "4_7" gives col 4, row 7. A non-numeric part makes Convert.ToInt32
            // throw, and a key without an underscore makes words[1] throw
            // IndexOutOfRangeException.
            string[] words = s.Split(delimiterChar);
            temp.col = System.Convert.ToInt32(words[0]);
            temp.row = System.Convert.ToInt32(words[1]);
        }
        return temp;
    }


}
