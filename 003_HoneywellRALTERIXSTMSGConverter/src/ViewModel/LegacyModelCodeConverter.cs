/*
 * Converts a legacy model code, given as four strings keyed 0 to 3 (key number, table 1
 * characters, table 2 code and comma-separated table 3 options), into a new model code held as
 * nine strings keyed 0 to 8, using mapping rows that SourceDatReader loads for the selected model.
 * ReplaceActualValues runs the steps in a fixed order: the key number first, and only if it maps,
 * table 1, table 2, table 3, then ReplaceDefaultValues to fill the '#' placeholders left by
 * earlier steps, and last MapSTDGroups, whose group rules overwrite single characters already
 * placed. All working state sits in static fields that each ReplaceActualValues call recreates,
 * and the other steps depend on that reset having happened. UpdateDescriptionTable logs every
 * decision to descList and descriptionTable, the methods also append text to descriptionMessage,
 * and GetDescriptionTable hands descList to callers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Honeywell.RALTERIX.STMSGConverter.Model;
using Honeywell.RALTERIX.STMSGConverter.ViewModel;

namespace Honeywell.RALTERIX.STMSGConverter.ViewModel
{
    /// <summary>
    /// Holds no instance state: every member is static, so all conversions share one set of fields,
    /// and a new ReplaceActualValues call replaces the results of the previous one.
    /// </summary>
    class LegacyModelCodeConverter
    {

        /// <summary>
        /// Mapping sheet for the selected model; only Tables[0] is read, matching its LegacyCode,
        /// TableNumber, Position, IsDefault, NewCode and Description columns as strings, so
        /// TableNumber "1" and Position "0" must be stored exactly in that text form.
        /// </summary>
        public static DataSet dslegacyToNewDataMapping;
        /// <summary>
        /// Result being built: key 0 is the key number and keys 1 to 8 are the table strings; '#'
        /// marks a slot not yet decided and '&amp;' a slot for which no default row exists.
        /// </summary>
        public static Dictionary<int, string> newModelCodeCollection;
        /// <summary>
        /// Running plain-text log of each mapping step, started with the heading "Description:" on
        /// every conversion.
        /// </summary>
        public static StringBuilder descriptionMessage;
        public static List<DescriptionInfo> descriptionList;
        /// <summary>
        /// DataTable copy of the log; rows are only ever added to it, so entries that
        /// UpdateDescriptionTable later removes from descList stay here.
        /// </summary>
        public static DataTable descriptionTable;
        /// <summary>
        /// Log of DescriptionInfo entries that callers receive from GetDescriptionTable; group
        /// rules in MapSTDGroups remove entries from it as well as add them.
        /// </summary>
        public static List<DescriptionInfo> descList;

        /// <summary>
        /// Create DescriptionTable
        /// </summary>
        /// <returns>Description Table</returns>
        public static DataTable CreateDescriptionTable()
        {
            // Columns are added by name only, so each is a string column, and their order must
            // match the argument order of the Rows.Add call in UpdateDescriptionTable.
            DataTable newTable = new DataTable();
            try
            {
                newTable.Columns.Add("Legacy Table Number");
                newTable.Columns.Add("Legacy Value");
                newTable.Columns.Add("Status");
                newTable.Columns.Add("New Table Number");
                newTable.Columns.Add("New Value");
                newTable.Columns.Add("Position In Table");
                newTable.Columns.Add("Current Sub Value");

            }
            catch (Exception)
            {
            }
            return newTable;
        }

        /// <summary>
        /// Function to generate a array to form the new model code
        /// </summary>
        /// <param name="legacyCodeCollection">Dictioanry collection from App.config which has the collection of legacy model code fields</param>
        /// <param name="modelSelected">Selected model whose data mapping is read</param>
        public static Dictionary<int, string> ReplaceActualValues(Dictionary<int, string> legacyCodeCollection, int modelSelected)
        {
            // Created before the try block so that an unmapped key number, which makes
            // ReplaceTableZeroData return false, still yields an empty dictionary rather than the
            // previous conversion's result.
            newModelCodeCollection = new Dictionary<int, string>();
            
            try
            {
                // Every shared log is recreated here, so the entries of the previous conversion
                // are dropped before the mapping sheet is read.
                descriptionList = new List<DescriptionInfo>();
                descList = new List<DescriptionInfo>();
                descriptionTable = CreateDescriptionTable();
                descriptionMessage = new StringBuilder("Description:");
                descriptionMessage.AppendLine();
                //Read the datamapping excelsheet to dataset
                dslegacyToNewDataMapping = SourceDatReader.ParseXMLToDataSet(modelSelected);
                //function to replace the table 0 values
                if (ReplaceTableZeroData(legacyCodeCollection[0].ToUpper()))
                {
                    //function to replace the table 1 values
                    ReplaceTableOneData(legacyCodeCollection[1].ToUpper().Trim(), modelSelected);

                    //function to replace the table 2 values
                    ReplaceTableTwoData(legacyCodeCollection[2].ToUpper());
                   
                    //check if there are any legacy code with '+' sign in the last position
                    if (legacyCodeCollection[3].ToUpper().Contains('+'))
                    {
                        // Cuts table 3 at the first '+', e.g. "SH,A1+XY" becomes "SH,A1"; the
                        // shortened value is written back into the caller's dictionary, and both
                        // ReplaceTableThreeData and MapSTDGroups read it from there.
                        legacyCodeCollection[3] = legacyCodeCollection[3].Split('+')[0];
                    }

                    //function to replace the table 3 values
                    ReplaceTableThreeData(legacyCodeCollection[3].ToUpper());

                    //Inserting missed values detecting the group type in the mapping sheet and defaulting
                    //this methods for defaulting the table one values
                    ReplaceDefaultValues();

                    //function for updating the inserted values
                    MapSTDGroups(legacyCodeCollection[3].ToUpper(), legacyCodeCollection[1].ToUpper().Trim());
                }
            }
            catch (Exception)
            {
                throw;
            }
            // A step that fails hands its exception on to the caller, so no partly built
            // collection is returned.
            return newModelCodeCollection;
        }

        /// <summary>
        /// Function to update the key number 
        /// </summary>
        public static bool ReplaceTableZeroData(string legacyCode)
        {
            //implicit typing to get the column value
            try
            {
                // Table 0 rows are matched on the whole trimmed, upper-cased key number, so the
                // key number maps as one unit rather than character by character.
                var allValue = from dsCollection in dslegacyToNewDataMapping.Tables[0].AsEnumerable()
                               where dsCollection.Field<string>("LegacyCode") == legacyCode.ToUpper().Trim()
                               && dsCollection.Field<string>("TableNumber") == "0"
                               select new
                               {
                                   newCodeColumn = dsCollection.Field<string>("NewCode"),
                                   description = dsCollection.Field<String>("Description")
                               };
                // Set to 1 when a mapping is found, and tested after the loop to decide whether
                // the key number is logged as Invalid.
                int assignnewModelCode = 0;
                foreach (var item in allValue)
                {
                    // A row with an empty NewCode is passed over; the first row with a non-empty
                    // one decides the key number and ends the method with true, so later rows are
                    // never read.
                    if (item.newCodeColumn.Length > 0)
                    {
                        newModelCodeCollection[0] = item.newCodeColumn;
                        UpdateDescriptionTable("KeyNumber", "1", item.newCodeColumn.ToUpper(), legacyCode, "Mapped", "KeyNumber", item.description.ToString());
                        descriptionMessage.AppendLine("Legacy KeyNumber " + legacyCode.Trim() + "  is replaced with " + newModelCodeCollection[0]);
                        assignnewModelCode = 1;
                        return true;
                    }

                }
                // Reached when no row matched or every matching row had an empty NewCode; the key
                // number is logged Invalid with position -1, and the false result makes
                // ReplaceActualValues skip tables 1 to 8.
                if (assignnewModelCode == 0)
                {
                    UpdateDescriptionTable("KeyNumber", "-1", string.Empty, legacyCode, "Invalid", string.Empty, string.Empty);
                    descriptionMessage.AppendLine("Legacy KeyNumber " + legacyCode.Trim() + "  does not have any mapping");
                    return false;

                }
                else
                    return false;
            }
            catch (Exception)
            {
                // Any exception here, for instance a null NewCode or Description in a matching
                // row, is reported only as an unmapped key number, and the conversion stops after
                // table 0.
                return false;
            }
                     
           
        }
        
        /// <summary>
        /// Adds a description row, or removes the rows replaced by a group mapping
        /// </summary>
        public static void UpdateDescriptionTable(string legacyTableNumber, string positionInTable, string currentSubValue, string legacyValue, string status, string currentTableNumber, string currentValue, bool insertFlag = true, string valueToBeRemoved = "EMPTY")
        {
            try
            {
                
                // Insert mode: the entry goes both into descList and, in the same column order as
                // CreateDescriptionTable, into descriptionTable.
                if (insertFlag == true)
                {
                    DescriptionInfo item = new DescriptionInfo(legacyTableNumber, legacyValue, status, currentTableNumber, currentValue, positionInTable, currentSubValue);
                    descList.Add(item);
                    descriptionTable.Rows.Add(item.LegacyTableNumber, item.LegacyValue, item.Status, item.CurrentTableNumber, item.CurrentValue, item.PositionInTable, item.CurrentSubValue);
                }
                else
                {
                    // Remove mode, used by MapSTDGroups before it logs a group mapping:
                    // positionInTable arrives zero-based while stored entries are one-based, hence
                    // the +1 in both lookups below.
                    int setStatusInvalid = 0;
                    string legacyValueToBeSetInvalid = string.Empty;
                    try
                    {
                        // First pass finds the first entry that occupies the slot the group rule
                        // overwrites; First throws when there is none, and the empty catch turns
                        // that into a no-op. Example: position "0" in table "IV" matches an entry
                        // with PositionInTable "1" and CurrentTableNumber "IV".
                        DescriptionInfo itemToBeRemoved = descList.Where(item => item.PositionInTable.Equals((Convert.ToInt16(positionInTable) + 1).ToString()) && item.CurrentTableNumber.Equals(currentTableNumber)).First();
                        // A Mapped entry in that slot that came from a different legacy option
                        // loses its slot, so its option is remembered and re-logged as Invalid at
                        // the end; a Defaulted entry is simply dropped.
                        if (itemToBeRemoved.Status.ToUpper().Equals("MAPPED") && itemToBeRemoved.LegacyValue != valueToBeRemoved)
                        {
                            legacyValueToBeSetInvalid = itemToBeRemoved.LegacyValue.ToUpper();
                            descList.Remove(itemToBeRemoved);
                            setStatusInvalid = 1;
                        }
                        else if (itemToBeRemoved.Status.ToUpper().Equals("DEFAULTED"))
                        {
                            descList.Remove(itemToBeRemoved);
                        }
                    }
                    catch { }
                    // Second pass looks up the option named by valueToBeRemoved itself. Unmapped
                    // or Invalid entries for it are always removed, but a Mapped entry only when
                    // it sits in the overwritten slot, so the option's mappings in other tables
                    // are kept. Example: SH mapped to table IV position 1 is skipped by the first
                    // pass and removed here.
                    try
                    {
                        DescriptionInfo itemToBeRemoved = descList.Where(item => item.LegacyValue.Equals(valueToBeRemoved)).First();
                        if (itemToBeRemoved.Status.ToUpper().Equals("UNMAPPED") || itemToBeRemoved.Status.ToUpper().Equals("INVALID"))
                        {
                            descList.Remove(itemToBeRemoved);
                        }
                        else if (itemToBeRemoved.Status.ToUpper().Equals("MAPPED"))
                        {
                            if (itemToBeRemoved.PositionInTable.Equals((Convert.ToInt16(positionInTable) + 1).ToString()) && itemToBeRemoved.CurrentTableNumber.Equals(currentTableNumber))
                            {
                                descList.Remove(itemToBeRemoved);
                            }
                        }
                    }
                    catch { }

                    // Re-logs the displaced option through insert mode, so it appears as a new
                    // INVALID entry under table III with position -1.
                    if (setStatusInvalid == 1)
                    {
                        UpdateDescriptionTable("III", "-1", string.Empty, legacyValueToBeSetInvalid, "INVALID", string.Empty, string.Empty);
                    }
                }

                

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns descList itself rather than a copy, so the caller sees later changes to it;
        /// before any ReplaceActualValues call the field is still null.
        /// </summary>
        public static List<DescriptionInfo> GetDescriptionTable()
        {
            try
            {
                return descList;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Function to update the code in column table text box 1
        /// </summary>
        public static void ReplaceTableOneData(string legacyCode, int modelSelected)
        {
            //position to compare the length of legacycode
            try
            {
                //Default value is assigned as empty
                newModelCodeCollection[1] = string.Empty;
                //iterating legacy codeCollection length
                for (int legacyPositionOneCount = 0; legacyPositionOneCount <= legacyCode.Length - 1; legacyPositionOneCount++)
                {
                    //Seeggregating the column for table 1 column
                    var allValue = from dsCollection in dslegacyToNewDataMapping.Tables[0].AsEnumerable()
                                   where dsCollection.Field<string>("LegacyCode") == (legacyCode.ElementAt(legacyPositionOneCount).ToString()).ToUpper().Trim()
                                   && dsCollection.Field<string>("TableNumber") == "1"
                                  && dsCollection.Field<string>("Position") == legacyPositionOneCount.ToString()
                                   select new
                                   {
                                       newCodeColumn = dsCollection.Field<string>("NewCode"),
                                       description = dsCollection.Field<String>("Description")
                                   };

                    // The flag records whether this character position got a mapping; characters
                    // are matched one at a time against table 1 rows whose zero-based Position
                    // equals the character's index in the legacy string.
                    int assignnewModelCode = 0;
                    // Only the first matching row is examined: both branches break. If that row's
                    // NewCode is empty the character counts as unmapped even when a later row has
                    // a code.
                    foreach (var item in allValue)
                    {
                        if (item.newCodeColumn.Length > 0)
                        {
                            // Logged with the one-based position, e.g. the character at index 0
                            // becomes position "1" in table I.
                            UpdateDescriptionTable("I", (legacyPositionOneCount + 1).ToString(), item.newCodeColumn.ToUpper(), legacyCode.ElementAt(legacyPositionOneCount).ToString().Trim(), "Mapped", "I", item.description.ToString());
                            // The code is appended rather than placed at a fixed index, so a
                            // NewCode longer than one character shifts every later slot that
                            // ReplaceDefaultValues and MapSTDGroups address by index.
                            newModelCodeCollection[1] = newModelCodeCollection[1] + item.newCodeColumn;
                            descriptionMessage.AppendLine("Legacy Code Element " + legacyCode.ElementAt(legacyPositionOneCount).ToString() + " at Table 1 is replaced with " + item.newCodeColumn);
                            assignnewModelCode = 1;
                            break;
                        }
                        break;
                    }
                    if (assignnewModelCode == 0)
                    {
                        UpdateDescriptionTable("I", (legacyPositionOneCount + 1).ToString(), string.Empty, legacyCode.ElementAt(legacyPositionOneCount).ToString().Trim(), "Unmapped", string.Empty, string.Empty);
                        // An unmapped character keeps its slot as '#', to be filled by a table 3
                        // option or a default later. Example: "AB" with only 'A' at index 0 mapped
                        // to "1" gives "1#", and then the model's constant from ConverterConstants
                        // is appended after the loop.
                        newModelCodeCollection[1] = newModelCodeCollection[1] + '#';
                        descriptionMessage.AppendLine("Legacy Code Element " + legacyCode.ElementAt(legacyPositionOneCount).ToString().Trim() + " at Table 1 is not having any mapping");
                    }
                }
                //concatenates the additional constant value
                newModelCodeCollection[1] = newModelCodeCollection[1] + ConverterConstants.getTableOneConstantData(modelSelected);
            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Function to update the code in column table text box 2
        /// </summary>
        public static void ReplaceTableTwoData(string legacyCode)
        {
            try
            {
                // The legacy table 2 value is not part of the filter; it is used only in the log,
                // and every TableNumber "2" row in the sheet is applied.
                var allValue = from dsCollection in dslegacyToNewDataMapping.Tables[0].AsEnumerable()
                               where dsCollection.Field<string>("TableNumber") == "2"
                               select new
                               {
                                   newCodeColumn = dsCollection.Field<string>("NewCode"),
                                   description = dsCollection.Field<String>("Description")
                               };
                int assignnewModelCode = 0;
                // Each row overwrites key 2 and adds its own Defaulted entry, so with several
                // table 2 rows the last one wins while every one of them is logged.
                foreach (var item in allValue)
                {
                    UpdateDescriptionTable("II", "1", item.newCodeColumn.ToUpper(), legacyCode.Trim(), "Defaulted", "II", item.description.ToString());
                    newModelCodeCollection[2] = item.newCodeColumn;
                    descriptionMessage.AppendLine("Legacy Code" + legacyCode.Trim() + " at Table 2 is replaced with " + newModelCodeCollection[2] + " in Table2");
                    assignnewModelCode = 1;
                }
                // With no table 2 row at all, key 2 becomes the literal "err", which contains no
                // '#' and so is left unchanged by ReplaceDefaultValues.
                if (assignnewModelCode == 0)
                {

                    UpdateDescriptionTable("II", "1", string.Empty, legacyCode, "Unmapped", string.Empty, string.Empty);
                    newModelCodeCollection[2] = "err";
                    descriptionMessage.AppendLine("Legacy Code" + legacyCode.Trim() + " at Table 2 has no mapping so it is replaced with 'err'");
                }
            }
            catch (Exception)
            {
                throw;
            }
            
        }

        /// <summary>
        /// Function to update the code in column table text box 3 to 8
        /// </summary>
        public static void ReplaceTableThreeData(string legacyCode)
        {
            try
            {
                //Intial characterPosition,Table Number, New value
                string characterPosition = string.Empty;
                string tableNumber = string.Empty;
                string newCodeString = string.Empty;
                //Intialization of new model code collection for table 3 to 8
                newModelCodeCollection[3] = "#";
                // Placeholder templates set the length of each table: one slot for tables 3 and 6
                // and three for tables 4, 5 and 7, while table 8 starts empty and grows as a
                // comma-separated list.
                newModelCodeCollection[4] = "###";
                newModelCodeCollection[5] = "###";
                newModelCodeCollection[6] = "#";
                newModelCodeCollection[7] = "###";
                newModelCodeCollection[8] = string.Empty;
                //splitting the comma separated value
                foreach (string item in legacyCode.Split(','))
                {
                    //intialization of flag
                    int assignnewModelCode = 0;
                    //query to retriev the mapping sheet value
                    var allValue = from dsCollection in dslegacyToNewDataMapping.Tables[0].AsEnumerable()
                                   where dsCollection.Field<string>("LegacyCode") == item.ToUpper().Trim() && (dsCollection.Field<string>("TableNumber") == "1" || dsCollection.Field<string>("TableNumber") == "2" || dsCollection.Field<string>("TableNumber") == "3" || dsCollection.Field<string>("TableNumber") == "4" || dsCollection.Field<string>("TableNumber") == "5" || dsCollection.Field<string>("TableNumber") == "6" || dsCollection.Field<string>("TableNumber") == "7" || dsCollection.Field<string>("TableNumber") == "8")
                                   select new
                                   {
                                       newCodeColumn = dsCollection.Field<string>("NewCode"),
                                       tableNumber = dsCollection.Field<string>("TableNumber"),
                                       characterPosition = dsCollection.Field<string>("Position"),
                                       description = dsCollection.Field<String>("Description")
                                   };
                    //Iteratation of each select query result
                    foreach (var eachItem in allValue)
                    {
                        //intializtion of table number, new value and character position
                        tableNumber = eachItem.tableNumber;
                        // Rows of any table from 1 to 8 can match a table 3 option, and they are
                        // taken in sheet order until one of them places the option or rejects it.
                        newCodeString = eachItem.newCodeColumn;
                        characterPosition = eachItem.characterPosition;
                        // A row with an empty NewCode is skipped without setting the flag, so an
                        // option whose rows all lack a code ends up logged as Unmapped.
                        if (newCodeString.Length > 0) //See if the select result is not empty
                        {
                            //if the identified table number is 8 do not split the value based on the character position 
                            if (tableNumber == "8")
                            {
                                // Table 8 collects whole codes instead of characters at positions,
                                // and the branch does not break, so every table 8 row for the
                                // option is applied in turn.
                                string[] splittedString = newModelCodeCollection[8].Split(',');
                                //if the new code string is having the value then show the valid as INVALID
                                if (splittedString.Contains(newCodeString))
                                {
                                    UpdateDescriptionTable("III", "-1", string.Empty, item.Trim(), "Invalid", string.Empty, string.Empty);
                                    assignnewModelCode = 1;
                                }
                                else
                                {// otherwise the desired value inserted into the model code 
                                    if (newModelCodeCollection[8].Length <= 0)
                                    {
                                        newModelCodeCollection[8] = newCodeString;
                                    }
                                    else
                                    {
                                        newModelCodeCollection[8] = newModelCodeCollection[8] + ',' + newCodeString;
                                    }
                                    assignnewModelCode = 1;
                                    descriptionMessage.AppendLine("Legacy Code " + item + " at Table 3 is positioned at Table 8 with new code " + eachItem.description.ToString());
                                    UpdateDescriptionTable("III", "-1", newCodeString.ToUpper(), item.Trim(), "Mapped", "VIII", eachItem.description.ToString());
                                }
                            }
                            else
                            {//split into positve character position for the other table numbers
                                // tableIndex holds the table number and is the collection key.
                                // Position is either a zero-based index into that table's string
                                // or "NO MAP", which logs the item and stops at this row. Rows for
                                // tables 1 and 2 also land here and can only fill slots those
                                // tables left as '#'.
                                int tableIndex = Convert.ToInt16(tableNumber);
                                if (characterPosition.ToUpper().Equals("NO MAP"))
                                {
                                    UpdateDescriptionTable(string.Empty, "-1", string.Empty, item.Trim(), "No Map", string.Empty, eachItem.description.ToString());
                                    assignnewModelCode = 1;
                                    break;
                                }
                                else
                                {
                                    // A Position that is neither "NO MAP" nor a number makes
                                    // Convert.ToInt16 throw, and the rethrow below ends the whole
                                    // conversion.
                                    int replaceIndex = Convert.ToInt16(characterPosition);
                                    // A slot already filled by an earlier item is not overwritten;
                                    // the later item is logged Invalid, so item order decides
                                    // which option wins. An index past the end of the string has
                                    // no slot, so that item is logged Invalid too.
                                    if (newModelCodeCollection[tableIndex].ElementAtOrDefault(replaceIndex) == '#')//if the arry to be replaced is having # default character then update the new character
                                    {
                                        // Remove then Insert replaces exactly one character.
                                        // Example: table 4 "###" with Position "1" and NewCode "B"
                                        // becomes "#B#", and a later option aimed at the same slot
                                        // sees 'B' and is logged Invalid.
                                        newModelCodeCollection[tableIndex] = newModelCodeCollection[tableIndex].Remove(replaceIndex, 1).Insert(replaceIndex, newCodeString);
                                        descriptionMessage.AppendLine("Legacy Code " + item.Trim() + " at Table 3 is positioned at Table " + tableIndex + " with new code " + eachItem.description.ToString() + " at position " + (replaceIndex + 1));

                                        assignnewModelCode = 1;

                                        UpdateDescriptionTable("III", (replaceIndex + 1).ToString(), newCodeString.ToUpper(), item.Trim(), "Mapped", GetRomanLetterEquivalent(tableIndex.ToString()), eachItem.description.ToString());
                                        break;
                                        
                                    }
                                    else//If # is not found then show it as INVALID
                                    {
                                        descriptionMessage.AppendLine("Legacy Code " + item.Trim() + " at Table 3 is INVALID");
                                        assignnewModelCode = 1;
                                       UpdateDescriptionTable("III", "-1", string.Empty, item.Trim(), "Invalid", string.Empty, string.Empty);
                                       break;
                                    }
                                }
                                
                            }
                        }
                        
                    }
                    // No row produced a result for this option, because none matched or all had an
                    // empty NewCode, so it is recorded as Unmapped at position -1.
                    if (assignnewModelCode == 0)
                    {
                        descriptionMessage.AppendLine("Legacy Code " + item.Trim() + " at Table 3 is not have any mapping");
                        UpdateDescriptionTable("III", "-1", string.Empty, item.Trim(), "Unmapped", string.Empty, string.Empty);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns "1" to "9" into Roman numerals so that logged table numbers match the "I" to "IX"
        /// names used elsewhere; other text passes through unchanged, e.g. "10" stays "10".
        /// </summary>
        private static string GetRomanLetterEquivalent(string tableNumber)
        {
            try
            {
                string value = tableNumber;
                switch (tableNumber)
                {
                    case "1":
                                value = "I";
                                break;
                    case "2":
                                value = "II";
                                break;
                    case "3":
                                value = "III";
                                break;
                    case "4":
                                value = "IV";
                                break;
                    case "5":
                                value = "V";
                                break;
                    case "6":
                                value = "VI";
                                break;
                    case "7":
                                value = "VII";
                                break;
                    case "8":
                                value = "VIII";
                                break;
                    case "9":
                                value = "IX";
                                break;
                    default:
                                value = tableNumber;
                                break;
                }
                return value;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Function to update the model code collection from table zero to eight 
        /// </summary>
        public static void ReplaceDefaultValues()
        {
           
            try
            {
                //iterating the table numbers from zero to eight
                for (int position = 0; position <= 8; position++)
                {
                    //this is where the default # character will be replace with its respective character available in the datset
                    if (newModelCodeCollection[position].Contains('#'))
                    {
                        // Each pass handles the leftmost '#' of the current table, so slots are
                        // filled from left to right. Keys 0 to 8 must all exist by now, which the
                        // table 0 to 3 steps guarantee.
                        while (newModelCodeCollection[position].Contains('#'))
                        {
                            int characterToBeReplacedIndex = newModelCodeCollection[position].IndexOf('#');

                            // Default rows match on the table number and on the zero-based index
                            // of the '#', and IsDefault has to be the exact text "TRUE".
                            var allValue = from dsCollection in dslegacyToNewDataMapping.Tables[0].AsEnumerable()
                                           where dsCollection.Field<string>("TableNumber") == position.ToString()
                                           && dsCollection.Field<string>("Position") == characterToBeReplacedIndex.ToString()
                                           && dsCollection.Field<string>("IsDefault") == "TRUE"
                                           select new
                                           {
                                               defaultValue = dsCollection.Field<string>("NewCode"),
                                               description = dsCollection.Field<String>("Description")
                                           };
                            //replacing the default value

                            int assignnewModelCode = 0;
                            // Every matching default row rewrites the character at the same index,
                            // so with several one-character defaults the last row wins while each
                            // of them is logged as Defaulted.
                            foreach (var eachItem in allValue)
                            {
                                newModelCodeCollection[position] = newModelCodeCollection[position].Remove(characterToBeReplacedIndex, 1).Insert(characterToBeReplacedIndex, eachItem.defaultValue);
                                descriptionMessage.AppendLine("Position " + (characterToBeReplacedIndex + 1).ToString() + " in table " + position.ToString() + " is defaulted to character " + eachItem.defaultValue);
                                assignnewModelCode = 1;
                                UpdateDescriptionTable(string.Empty,(characterToBeReplacedIndex+1).ToString(),eachItem.defaultValue.ToUpper(),string.Empty,"Defaulted",GetRomanLetterEquivalent(position.ToString()),eachItem.description.ToString());
                            }
                            // Without a default row the slot becomes '&', which removes the '#' so
                            // the loop moves on. Example: "#B#" with a default "A" at index 0 and
                            // none at index 2 ends as "AB&".
                            if (assignnewModelCode == 0)
                            {
                                newModelCodeCollection[position] = newModelCodeCollection[position].Remove(characterToBeReplacedIndex, 1).Insert(characterToBeReplacedIndex, "&");
                                UpdateDescriptionTable(string.Empty, (characterToBeReplacedIndex + 1).ToString(), string.Empty, string.Empty, "No Default Value Provided", GetRomanLetterEquivalent(position.ToString()), "&");
                            }  
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Depending on th Group code in the table 3 a additional value is inserted into the converter
        /// </summary>
        public static void MapSTDGroups(string tableThreeLegacyCode, string tableOneLegacyCode)
        {
            // The tests below use Contains on the whole comma-separated code, so they match
            // substrings rather than whole items. This method has no try block: any exception,
            // such as an empty table 1 code when G1 or G2 is present, skips the remaining rules
            // and is handed on by ReplaceActualValues to its caller. D has no entry, but G1 accepts
            // only A or E and G2 only B, C, F or G, so the lookups below always find a key.
            Dictionary<string, string> materialTypeDict = new Dictionary<string, string>();
            // Maps the first letter of the legacy table 1 code to the digit that the group rules
            // put in position 1 of new table 1; for example "E" gives "4".
            materialTypeDict.Add("A", "1");
            materialTypeDict.Add("B", "2");
            materialTypeDict.Add("C", "3");
            materialTypeDict.Add("E", "4");
            materialTypeDict.Add("F", "5");
            materialTypeDict.Add("G", "6");

            // Keyed by those digits; the text becomes the description of the combined mapping,
            // e.g. digit "4" gives "4,316 Stainless Steel,Gold Plated Stainless Steel".
            Dictionary<string, string> groupDesignDict = new Dictionary<string, string>();
            groupDesignDict.Add("1", "1,Plated Carbon Steel,Gold Plated Stainless Steel");
            groupDesignDict.Add("2", "2,Plated Carbon Steel,Gold Plated Hastelloy C-276");
            groupDesignDict.Add("3", "3,Plated Carbon Steel,Gold Plated Monel 400");
            groupDesignDict.Add("4", "4,316 Stainless Steel,Gold Plated Stainless Steel");
            groupDesignDict.Add("5", "5,316 Stainless Steel,Gold Plated Hastelloy C-276");
            groupDesignDict.Add("6", "6,316 Stainless Steel,Gold Plated Monel 400");
            #region G1 Group
            // G1 applies only when the legacy table 1 code starts with A or E, and then replaces
            // the first character of new table 1 with "1" or "4".
            if (tableThreeLegacyCode.Contains("G1"))
            {
                char choiceATable = tableOneLegacyCode[0];
                if (choiceATable.Equals('A') || choiceATable.Equals('E'))
                {
                    newModelCodeCollection[1] = newModelCodeCollection[1].Remove(0, 1).Insert(0, materialTypeDict[tableOneLegacyCode[0].ToString()]);
                    UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty, string.Empty, "I", string.Empty, false, tableOneLegacyCode[0].ToString());
                    UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty, string.Empty, "I", string.Empty, false, "G1");
                    UpdateDescriptionTable("I and III", "1", materialTypeDict[tableOneLegacyCode[0].ToString()].ToUpper(), tableOneLegacyCode[0] + ",G1", "Mapped", "I", groupDesignDict[materialTypeDict[tableOneLegacyCode[0].ToString()]]);

                }
            }
            #endregion

            #region G2 Group
            // G2 uses the same mechanism for the letters B, C, F and G, which give the digits 2,
            // 3, 5 and 6; when both G1 and G2 are present, at most one of them can match the
            // letter.
            if (tableThreeLegacyCode.Contains("G2"))
            {
                char choiceATable = tableOneLegacyCode[0];
                if (choiceATable.Equals('B') || choiceATable.Equals('C') || choiceATable.Equals('F') || choiceATable.Equals('G'))
                {
                    newModelCodeCollection[1] = newModelCodeCollection[1].Remove(0, 1).Insert(0, materialTypeDict[tableOneLegacyCode[0].ToString()]);
                    UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty, string.Empty, "I", string.Empty, false, tableOneLegacyCode[0].ToString());
                    UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty, string.Empty, "I", string.Empty, false, "G2");
                    UpdateDescriptionTable("I and III", "1", materialTypeDict[tableOneLegacyCode[0].ToString()].ToUpper(), tableOneLegacyCode[0] + ",G2", "Mapped", "I", groupDesignDict[materialTypeDict[tableOneLegacyCode[0].ToString()]]);
                }
            }
            #endregion

            #region Group Design A - Standard Indicator
            ///<summary>Group Design A - Standard Indicator with SH (For table three logic determines the new model code for table four</summary>
            if (tableThreeLegacyCode.Contains("SH"))
            {
                if (tableThreeLegacyCode.Contains("A1"))
                {
                    if (tableThreeLegacyCode.Contains("LP"))
                    {
                        // Position 1 of table 4 is set from the SH, A1 and LP options: SH with A1
                        // and LP gives "G", SH with A1 but no LP gives "E", and SH without A1
                        // changes nothing.
                        newModelCodeCollection[4] = newModelCodeCollection[4].Remove(0, 1).Insert(0, "G");
                        UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "SH");
                        UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty,string.Empty, "IV", string.Empty, false, "A1");
                        UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "LP");
                        UpdateDescriptionTable("III", "1", "G", "SH,A1,LP", "Mapped", "IV", "G, 316 Stainless Steel (Grade CF8M),1/2 NPT,LP-Yes");
                    }
                    else
                    {
                        newModelCodeCollection[4] = newModelCodeCollection[4].Remove(0, 1).Insert(0, "E");
                        UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "SH");
                        UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty,string.Empty, "IV", string.Empty, false, "A1");
                        UpdateDescriptionTable("III", "1", "E", "SH,A1","Mapped", "IV", "E, 316 Stainless Steel (Grade CF8M),1/2 NPT,LP-No");
                    }
                }
            }
            #endregion

            #region Group Design B - Non-Standard Indicator
            ///<summary>Group Design B - Non-Standard Indicator with A1 and LP (For table three logic determines the new model code for table four</summary>
            else if ((tableThreeLegacyCode.Contains("A1")) && (tableThreeLegacyCode.Contains("LP")))
            {
                // This else belongs to the SH test above, so "D" is written only when SH is absent
                // and both A1 and LP are present.
                newModelCodeCollection[4] = newModelCodeCollection[4].Remove(0, 1).Insert(0, "D");
                UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "A1");
                UpdateDescriptionTable(string.Empty, "0", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "LP");
                UpdateDescriptionTable("III", "1", "D", "A1,LP","Mapped","IV", "D,Polyester Painted Aluminum,M20 , LP-Yes");
            }
            #endregion
            #region EM
            ///<summary>EM Group Logic with table four</summary>
            if ((!tableThreeLegacyCode.Contains("ME")) && (!tableThreeLegacyCode.Contains("SM")))
            {
                // Position 3 of table 4 (index 2) gets "A" from ZS or LZ only when neither ME nor
                // SM is present; the two blocks that follow handle those cases instead.
                if (tableThreeLegacyCode.Contains("ZS") || tableThreeLegacyCode.Contains("LZ"))
                {
                    newModelCodeCollection[4] = newModelCodeCollection[4].Remove(2, 1).Insert(2, "A");
                    UpdateDescriptionTable(string.Empty, "2", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "ZS");
                    UpdateDescriptionTable(string.Empty, "2", string.Empty, string.Empty,string.Empty, "IV", string.Empty, false, "LZ");
                    UpdateDescriptionTable("III", "3", "A", "ZS OR LZ", "Mapped", "IV", "A, Indicator - None, Config Buttons- Yes( Zero Span Only) ,Language - None");
                }
            }
            #endregion

            #region MC
            if (tableThreeLegacyCode.Contains("ME"))
            {
                if (tableThreeLegacyCode.Contains("ZS") || tableThreeLegacyCode.Contains("LZ"))
                {
                    newModelCodeCollection[4] = newModelCodeCollection[4].Remove(2, 1).Insert(2, "C");
                    UpdateDescriptionTable(string.Empty, "2", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "ME");
                    UpdateDescriptionTable(string.Empty, "2", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "ZS");
                    UpdateDescriptionTable(string.Empty, "2", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "LZ");
                    UpdateDescriptionTable("III", "3", "C", "ME,ZS OR LZ", "Mapped", "IV", "C, Indicator - Basic, Config Buttons- Yes,Language - English");
                }
            }

            // If both ME and SM are present, this block runs after the ME block and its "E"
            // replaces the "C" already written at index 2.
            if (tableThreeLegacyCode.Contains("SM"))
            {
                if (tableThreeLegacyCode.Contains("ZS") || tableThreeLegacyCode.Contains("LZ"))
                {
                    newModelCodeCollection[4] = newModelCodeCollection[4].Remove(2, 1).Insert(2, "E");
                    UpdateDescriptionTable(string.Empty, "2", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "SM");
                    UpdateDescriptionTable(string.Empty, "2", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "ZS");
                    UpdateDescriptionTable(string.Empty, "2", string.Empty, string.Empty, string.Empty, "IV", string.Empty, false, "LZ");
                    UpdateDescriptionTable("III", "3", "E", "SM,ZS OR LZ","Mapped","IV", "E, Indicator - Advanced, Config Buttons- Yes,Language - EN,GR,FR,SP,RU");


                }

            }
            #endregion


            #region BA Group 2 - No Paper Tag New Modelcode
            ///<summary>Write protect and fail mode settings for table five</summary>
            if (tableThreeLegacyCode.Contains("WP"))
            {
                // Position 2 of table 5 (index 1) is set from WP: "5" with FF, otherwise "3" when
                // AN, HC or H6 is present, and unchanged when none of these is present.
                if (tableThreeLegacyCode.Contains("FF"))
                {
                    newModelCodeCollection[5] = newModelCodeCollection[5].Remove(1, 1).Insert(1, "5");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "WP");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty,string.Empty, "V", string.Empty, false, "FF");
                    UpdateDescriptionTable("III", "2", "5", "WP,FF", "Mapped", "V", "5, Write Protect-Enabled, Fail Mode- N/A, High and Low Output Limits- N/A Fieldbus or Profibus");

                }
                else if ((tableThreeLegacyCode.Contains("AN")) || (tableThreeLegacyCode.Contains("HC")) || (tableThreeLegacyCode.Contains("H6")))
                {
                    newModelCodeCollection[5] = newModelCodeCollection[5].Remove(1, 1).Insert(1, "3");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "WP");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty,string.Empty, "V", string.Empty, false, "HC");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "H6");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "AN");
                    UpdateDescriptionTable("III", "2", "3", "WP,AN OR HC OR H6", "Mapped", "V", "3, Write Protect-Enabled, Fail Mode- High > 21.0 mAdc, High and Low Output Limits- Honeywell Std (3.8 - 20.8 mAdc)");
                }
            }
            // WX is tested after WP with the codes "6" and "1"; when both options are present, WX
            // overwrites whatever WP wrote at the same index.
            if (tableThreeLegacyCode.Contains("WX"))
            {
                if (tableThreeLegacyCode.Contains("FF"))
                {
                    newModelCodeCollection[5] = newModelCodeCollection[5].Remove(1, 1).Insert(1, "6");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "WX");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "FF");
                    UpdateDescriptionTable("III", "2", "6", "WX,FF", "Mapped", "V", "6, Write Protect-Disabled, Fail Mode- N/A, High and Low Output Limits- N/A Fieldbus or Profibus");
                }
                else if ((tableThreeLegacyCode.Contains("AN")) || (tableThreeLegacyCode.Contains("HC")) || (tableThreeLegacyCode.Contains("H6")))
                {
                    newModelCodeCollection[5] = newModelCodeCollection[5].Remove(1, 1).Insert(1, "1");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "WX");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "HC");  
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "H6");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "AN");
                    UpdateDescriptionTable("III", "2", "1", "WX,AN OR HC OR H6", "Mapped", "V", "1, Write Protect-Disabled, Fail Mode- High > 21.0 mAdc, High and Low Output Limits- Honeywell Std (3.8 - 20.8 mAdc)");
                }
            }
            #endregion

            #region BB2 - No Paper Tag New Modelcode
            ///<summary>Custom configuration (Unit Data Required from customer) for table five</summary>
            if (tableThreeLegacyCode.Contains("NE"))
            {
                // NE sets position 3 of table 5 (index 2) to "C" with no further condition,
                // replacing whatever default or mapped character was there.
                newModelCodeCollection[5] = newModelCodeCollection[5].Remove(2, 1).Insert(2, "C");
                UpdateDescriptionTable(string.Empty, "2", string.Empty, string.Empty, string.Empty, "V", string.Empty, false, "NE");
                UpdateDescriptionTable("III", "3", "C", "NE", "Mapped",  "V", "C, General Configuration-Custom Configuration (Unit Data Required from customer)");
            }
            #endregion


            #region TB2 - WT & TG
            ///<summary>Stainless steel customer tag for table seven</summary>
            if (tableThreeLegacyCode.Contains("TB") && tableThreeLegacyCode.Contains("TG"))
            {
               
                    // Requires both TB and TG, and then sets position 2 of table 7 (index 1) to
                    // "2", replacing the earlier log entries for both options with one combined
                    // entry.
                    newModelCodeCollection[7] = newModelCodeCollection[7].Remove(1, 1).Insert(1, "2");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "VII", string.Empty, false, "TB");
                    UpdateDescriptionTable(string.Empty, "1", string.Empty, string.Empty, string.Empty, "VII", string.Empty, false, "TG");
                    UpdateDescriptionTable("III", "2", "2", "TB,TG", "Mapped", "VII", "2,Customer Tag- Two Wired Stainless Steel Tag (Up to 4 lines 28 char/line)");
               
            }
            #endregion
        }
    }
}
