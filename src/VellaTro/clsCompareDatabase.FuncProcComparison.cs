/*
 * Compares the parameter lists of a stored procedure or function pair from a source and a target
 * database, and renders each parameter as readable text. getDetailFuncProcComparison runs an
 * engine-specific parameter query on each side and pairs the resulting rows by position. Each
 * mismatched pair is recorded in an ObjectStructure as three index-aligned lists: source
 * definition, target definition and explanation. getFuncProcStructureDiffComments builds the
 * explanation text, and getParameterDefinition formats each definition. The finished object goes
 * to either the "different structure" list or the "identical" list. Small predicates normalise the
 * flag and constraint-type values that SQL Server and Oracle report differently.
 */
using VellaTro.ControlClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;

namespace VellaTro
{
	public partial class clsCompareDatabase
	{
		public partial class CompareDatabaseProcess
		{
			/// <summary>
			/// Treats "TRUE", "YES" or "Y" as meaning the parameter has a default, in any letter
			/// case after ToUpper. Any other string returns false, for example "N", "FALSE" or
			/// empty text. This lets SQL Server and Oracle flag columns be compared as one boolean.
			/// </summary>
			private bool ParameterIsDefault(object DefaultValue)
			{
				return clsGeneral.ToStringNew(DefaultValue).ToUpper() == "TRUE" || clsGeneral.ToStringNew(DefaultValue).ToUpper() == "YES" || clsGeneral.ToStringNew(DefaultValue).ToUpper() == "Y";
			}
			/// <summary>
			/// Treats "TRUE" or "OUT" as meaning an output parameter, in any letter case. Every
			/// other value, including "IN", counts as input.
			/// </summary>
			private bool ParameterIsOutput(object OutPutValue)
			{
				return clsGeneral.ToStringNew(OutPutValue).ToUpper() == "TRUE" || clsGeneral.ToStringNew(OutPutValue).ToUpper() == "OUT";
			}

			/// <summary>
			/// Appends to Comments an explanation for one attribute and returns true if SourceValue
			/// and Targetvalue differ by object.Equals. If they are equal, it returns false and
			/// leaves Comments untouched. Callers invoke it once per attribute and ignore the
			/// result, so only the differing attributes add text. IsProcedure only changes the
			/// wording of the Sequence message.
			/// </summary>
			private bool getFuncProcStructureDiffComments(object SourceValue,object Targetvalue, ref string Comments, eFunctionProcedureObjectType _ProcObject, bool IsProcedure = true)
			{
				// object.Equals on boxed values compares by value, so two boxed ints 3 and 3 count
				// as equal. A boxed int and a string of the same digits would count as different,
				// so callers pass both sides already converted to the same type.
				if (!SourceValue.Equals(Targetvalue))
				{
					switch (_ProcObject)
					{
						case eFunctionProcedureObjectType.Sequence:
							// Example: source position 2 and target position 3 in a function give
							// "...different Sequence in the Function structure... Source Parameter
							// is in position 2 whereas Target Parameter is in position 3."
							Comments += string.Format("Source and Target Parameters have different Sequence in the {0} structure.\nSequence is the position of the Parameter in the {0}.\nSource Parameter is in position {1} whereas Target Parameter is in position {2}.\n", IsProcedure ? "Procedure" : "Function", SourceValue, Targetvalue);
							break;
						case eFunctionProcedureObjectType.ParameterName:
							Comments += "Source and Target Parameters have different Parameter Name.\n";
							break;
						case eFunctionProcedureObjectType.DataType:
							Comments += "Source and Target Parameters have different Data Types.\n";
							break;
						case eFunctionProcedureObjectType.Output:
							// Callers pass booleans from ParameterIsOutput here. Because the
							// values are known to differ, exactly one of the two branches applies.
							if (clsGeneral.ToBoolean(SourceValue))
							{
								Comments += "Source Parameter is an Output Parameter whereas Target Parameter is an Input Parameter";
							}
							else if (clsGeneral.ToBoolean(Targetvalue))
							{
								Comments += "Target Parameter is an Output Parameter whereas Source Parameter is an Input Parameter";
							}
							break;
						case eFunctionProcedureObjectType.DefaultValue:
							// Chooses the message according to which side's string form
							// clsGeneral.IsEmpty reports as empty. When neither side is empty, the
							// generic "different Default Values" text is used.
							if (clsGeneral.IsEmpty(SourceValue.ToString()))
							{
								Comments += "Target Parameter has Default Value whereas Source Parameter doesn't have a Default Value.\n";
							}
							else if (clsGeneral.IsEmpty(Targetvalue.ToString()))
							{
								Comments += "Source Parameter has Default Value whereas Target Parameter doesn't have a Default Value.\n";
							}
							else
							{
								Comments += "Source and Target Parameters have different Default Values.\n";
							}
							break;
						case eFunctionProcedureObjectType.Length:
							Comments += "Source and Target Parameters have different Data Size.\n";
							break;
						case eFunctionProcedureObjectType.Precision:
							Comments += "Source and Target Parameters have different Data Precision.\n";
							break;
						case eFunctionProcedureObjectType.Scale:
							Comments += "Source and Target Parameters have different Data Scale.\n";
							break;
					}
					return true;
				}
				return false;
			}
			/// <summary>
			/// Fetches parameter rows for both objects and compares them position by position. The
			/// result is added to exactly one of the two output lists. Same-engine pairs compare
			/// name, sequence, default, direction, type and size attributes directly. Cross-engine
			/// pairs compare name, sequence, default and direction, then check whether the type is
			/// an equivalent via clsTypeConverter; size attributes are not compared.
			/// </summary>
			private void getDetailFuncProcComparison(ObjectPair _CompareObj, clsGlobal.eObjectType _ObjectType, List<ObjectPair> _ObjectsExistInBothWithIdenticalStructure, List<ObjectStructure> _ObjectsExistInBothWithDiffStructure)
			{
				string ScriptSqlCommand;
				// Each side's query script is chosen by that side's own engine, so a SQL Server
				// source can be compared with an Oracle target.
				if (_CompareDatabaseObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
				{
					ScriptSqlCommand = clsScript.SQLScript.procedure.GetProcedureParemeters(_CompareObj.SourceObjects);
				}
				else
				{
					ScriptSqlCommand = clsScript.ORACLEScript.procedure.GetProcedureParemeters(_CompareObj.SourceObjects);
				}
				DataTable sourceStructure = clsExecution.getTableData(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, ScriptSqlCommand, false);

				if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
				{
					ScriptSqlCommand = clsScript.SQLScript.procedure.GetProcedureParemeters(_CompareObj.TargetObjects);
				}
				else
				{
					ScriptSqlCommand = clsScript.ORACLEScript.procedure.GetProcedureParemeters(_CompareObj.TargetObjects);
				}
				DataTable targetStructure = clsExecution.getTableData(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, ScriptSqlCommand, false);

				// These are the column names of the DataTable the parameter query returns. They
				// differ by engine, for example "PARAMETER NAME" for SQL Server and
				// "PARAMETER_NAME" for Oracle. They are chosen from the source engine, so the
				// same-engine branch can use them for both tables.
				string Dtype, MaxLength = "", Precision = "", Scale = "", sDefaultValue = "", pName = "", isOutput = "", sequence = "";

				if (_CompareDatabaseObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
				{
					pName = "PARAMETER NAME";
					MaxLength = "MAX LENGTH";
					Precision = "PRECISION";
					Scale = "SCALE";
					sDefaultValue = "HAS DEFAULT VALUE";
					Dtype = "DATA TYPE";
					isOutput = "IS OUTPUT";
					sequence = "SEQUENCE";
				}
				else
				{
					pName = "PARAMETER_NAME";
					MaxLength = "MAX_LENGTH";
					Precision = "PRECISION";
					Scale = "SCALE";
					sDefaultValue = "DEFAULT_VALUE";
					Dtype = "DATATYPE";
					isOutput = "ISOUTPUT";
					sequence = "SEQUENCE";
				}

				int DataRowCount;
				// The procedure/function distinction is passed down so the explanations and
				// definitions use the right word and show Input/Output only for procedures.
				bool IsProcedure = _ObjectType == clsGlobal.eObjectType.Procedures;

				if (_CompareDatabaseObjects._SourceConnection._ConnectionType == _CompareDatabaseObjects._TargetConnection._ConnectionType)
				{
					#region Comparing both Objects

					// DataRowCount is the smaller row count, so the paired loop never indexes past
					// either table. Example: 5 source rows and 3 target rows give 3 paired rows;
					// source rows 3 and 4 are then reported as extra.
					if (sourceStructure.Rows.Count > targetStructure.Rows.Count)
					{
						DataRowCount = targetStructure.Rows.Count;
					}
					else
					{
						DataRowCount = sourceStructure.Rows.Count;
					}

					// StructureDiffInSource, StructureDiffInTarget and StructureDiffComments are
					// filled together, one entry each per reported row. Index i in all three lists
					// therefore describes the same parameter pair.
					ObjectStructure objStructDiff = new ObjectStructure();
					objStructDiff.SourceObjectName = clsGeneral.ToObjectNameNoSchema(_CompareObj.SourceObjects);
					objStructDiff.TargetObjectName = clsGeneral.ToObjectNameNoSchema(_CompareObj.TargetObjects);
					objStructDiff.StructureDiffInSource = new List<string>();
					objStructDiff.StructureDiffInTarget = new List<string>();
					objStructDiff.StructureDiffComments = new List<string>();

					// Rows are paired by their index in the query result, not by parameter name.
					// An inserted parameter therefore shifts and reports every later pair.
					for (int j = 0; j < DataRowCount; j++)
					{
						string strStructDiffComment = string.Empty;
						// First-level test: sequence compared as integers; name, default text and
						// data type compared case-insensitively; output compared as a flag. Any
						// mismatch reports the pair with a comment listing every attribute that
						// differs.
						if (clsGeneral.ToInteger(sourceStructure.Rows[j][sequence]) != clsGeneral.ToInteger(targetStructure.Rows[j][sequence])
							|| !clsGeneral.ToStringNew(sourceStructure.Rows[j][pName]).Equals(clsGeneral.ToStringNew(targetStructure.Rows[j][pName]), StringComparison.CurrentCultureIgnoreCase)
							|| !clsGeneral.ToStringNew(sourceStructure.Rows[j][sDefaultValue]).Equals(clsGeneral.ToStringNew(targetStructure.Rows[j][sDefaultValue]), StringComparison.CurrentCultureIgnoreCase)
							|| ParameterIsOutput(sourceStructure.Rows[j][isOutput]) != ParameterIsOutput(targetStructure.Rows[j][isOutput])
							|| !clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).Equals(clsGeneral.ToStringNew(targetStructure.Rows[j][Dtype]), StringComparison.CurrentCultureIgnoreCase))
						{
							objStructDiff.StructureDiffInSource.Add(getParameterDefinition(sourceStructure.Rows[j], _CompareDatabaseObjects._SourceConnection._ConnectionType, _ObjectType));
							objStructDiff.StructureDiffInTarget.Add(getParameterDefinition(targetStructure.Rows[j], _CompareDatabaseObjects._TargetConnection._ConnectionType, _ObjectType));

							// Each call appends text only for its own differing attribute. One
							// comment string can therefore hold several sentences, for example
							// both a name and a data-type difference.
							getFuncProcStructureDiffComments(clsGeneral.ToInteger(sourceStructure.Rows[j][sequence]), clsGeneral.ToInteger(targetStructure.Rows[j][sequence]), ref strStructDiffComment, eFunctionProcedureObjectType.Sequence, IsProcedure);
							getFuncProcStructureDiffComments(sourceStructure.Rows[j][pName].ToString(), targetStructure.Rows[j][pName].ToString(), ref strStructDiffComment, eFunctionProcedureObjectType.ParameterName, IsProcedure);
							getFuncProcStructureDiffComments(sourceStructure.Rows[j][Dtype].ToString(), targetStructure.Rows[j][Dtype].ToString(), ref strStructDiffComment, eFunctionProcedureObjectType.DataType, IsProcedure);
							getFuncProcStructureDiffComments(ParameterIsDefault(sourceStructure.Rows[j][sDefaultValue]), ParameterIsDefault(targetStructure.Rows[j][sDefaultValue]), ref strStructDiffComment, eFunctionProcedureObjectType.DefaultValue, IsProcedure);
							getFuncProcStructureDiffComments(ParameterIsOutput(sourceStructure.Rows[j][isOutput]), ParameterIsOutput(targetStructure.Rows[j][isOutput]), ref strStructDiffComment, eFunctionProcedureObjectType.Output, IsProcedure);
							objStructDiff.StructureDiffComments.Add(strStructDiffComment);
						}
						else if (clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).Equals(clsGeneral.ToStringNew(targetStructure.Rows[j][Dtype]), StringComparison.CurrentCultureIgnoreCase))
						{
							// Reached only when all first-level attributes match. The size check
							// depends on the type family. Character, binary, TIME, DATETIME2 and
							// RAW types compare only max length. Example: varchar(50) against
							// varchar(100) yields "different Data Size".
							if (clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).ToUpper().Contains("CHAR") ||
								clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).ToUpper().Contains("BINARY") ||
								clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).ToUpper().Equals("TIME") ||
								clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).ToUpper().Equals("DATETIME2") ||
								clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).ToUpper().Equals("RAW"))
							{
								if (clsGeneral.ToInteger(sourceStructure.Rows[j][MaxLength]) != clsGeneral.ToInteger(targetStructure.Rows[j][MaxLength]))
								{
									objStructDiff.StructureDiffInSource.Add(getParameterDefinition(sourceStructure.Rows[j], _CompareDatabaseObjects._SourceConnection._ConnectionType, _ObjectType));
									objStructDiff.StructureDiffInTarget.Add(getParameterDefinition(targetStructure.Rows[j], _CompareDatabaseObjects._TargetConnection._ConnectionType, _ObjectType));

									getFuncProcStructureDiffComments(clsGeneral.ToInteger(sourceStructure.Rows[j][MaxLength]), clsGeneral.ToInteger(targetStructure.Rows[j][MaxLength]), ref strStructDiffComment, eFunctionProcedureObjectType.Length, IsProcedure);
									objStructDiff.StructureDiffComments.Add(strStructDiffComment);
								}
							}
							else if (clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).ToUpper().Contains("NUMBER") ||
								clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).ToUpper().Contains("DECIMAL") ||
								clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).ToUpper().Contains("DOUBLE") ||
								clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]).ToUpper().Contains("NUMERIC"))
							{
								// Numeric-family types compare precision and scale. Example:
								// decimal(18,2) against decimal(18,4) reports only the scale
								// difference, because the precision call finds equal values and
								// adds nothing.
								if (clsGeneral.ToInteger(sourceStructure.Rows[j][Precision]) != clsGeneral.ToInteger(targetStructure.Rows[j][Precision])
									|| clsGeneral.ToInteger(sourceStructure.Rows[j][Scale]) != clsGeneral.ToInteger(targetStructure.Rows[j][Scale]))
								{
									objStructDiff.StructureDiffInSource.Add(getParameterDefinition(sourceStructure.Rows[j], _CompareDatabaseObjects._SourceConnection._ConnectionType, _ObjectType));
									objStructDiff.StructureDiffInTarget.Add(getParameterDefinition(targetStructure.Rows[j], _CompareDatabaseObjects._TargetConnection._ConnectionType, _ObjectType));

									getFuncProcStructureDiffComments(clsGeneral.ToInteger(sourceStructure.Rows[j][Precision]), clsGeneral.ToInteger(targetStructure.Rows[j][Precision]), ref strStructDiffComment, eFunctionProcedureObjectType.Precision, IsProcedure);
									getFuncProcStructureDiffComments(clsGeneral.ToInteger(sourceStructure.Rows[j][Scale]), clsGeneral.ToInteger(targetStructure.Rows[j][Scale]), ref strStructDiffComment, eFunctionProcedureObjectType.Scale, true);
									objStructDiff.StructureDiffComments.Add(strStructDiffComment);
								}
							}
							else if (clsGeneral.ToInteger(sourceStructure.Rows[j][MaxLength]) != clsGeneral.ToInteger(targetStructure.Rows[j][MaxLength])
								|| clsGeneral.ToInteger(sourceStructure.Rows[j][Precision]) != clsGeneral.ToInteger(targetStructure.Rows[j][Precision])
								|| clsGeneral.ToInteger(sourceStructure.Rows[j][Scale]) != clsGeneral.ToInteger(targetStructure.Rows[j][Scale]))
							{
								objStructDiff.StructureDiffInSource.Add(getParameterDefinition(sourceStructure.Rows[j], _CompareDatabaseObjects._SourceConnection._ConnectionType, _ObjectType));
								objStructDiff.StructureDiffInTarget.Add(getParameterDefinition(targetStructure.Rows[j], _CompareDatabaseObjects._TargetConnection._ConnectionType, _ObjectType));

								getFuncProcStructureDiffComments(clsGeneral.ToInteger(sourceStructure.Rows[j][MaxLength]), clsGeneral.ToInteger(targetStructure.Rows[j][MaxLength]), ref strStructDiffComment, eFunctionProcedureObjectType.Length, IsProcedure);
								getFuncProcStructureDiffComments(clsGeneral.ToInteger(sourceStructure.Rows[j][Precision]), clsGeneral.ToInteger(targetStructure.Rows[j][Precision]), ref strStructDiffComment, eFunctionProcedureObjectType.Precision, IsProcedure);
								getFuncProcStructureDiffComments(clsGeneral.ToInteger(sourceStructure.Rows[j][Scale]), clsGeneral.ToInteger(targetStructure.Rows[j][Scale]), ref strStructDiffComment, eFunctionProcedureObjectType.Scale, IsProcedure);
								objStructDiff.StructureDiffComments.Add(strStructDiffComment);
							}
						}
					}

					// Rows beyond DataRowCount exist on one side only. They are reported with an
					// empty string in the other side's list to keep the three lists aligned.
					if (sourceStructure.Rows.Count > targetStructure.Rows.Count)
					{
						for (int j = DataRowCount; j < sourceStructure.Rows.Count; j++)
						{
							objStructDiff.StructureDiffInSource.Add(getParameterDefinition(sourceStructure.Rows[j], _CompareDatabaseObjects._SourceConnection._ConnectionType, _ObjectType));
							objStructDiff.StructureDiffInTarget.Add(string.Empty);
							objStructDiff.StructureDiffComments.Add(string.Format("The Parameter Definition does not exist in the Target {0}.", clsGeneral.getObjectTypeName(_ObjectType)));
						}
					}
					else if (sourceStructure.Rows.Count < targetStructure.Rows.Count)
					{
						for (int j = DataRowCount; j < targetStructure.Rows.Count; j++)
						{
							objStructDiff.StructureDiffInSource.Add(string.Empty);
							objStructDiff.StructureDiffInTarget.Add(getParameterDefinition(targetStructure.Rows[j], _CompareDatabaseObjects._TargetConnection._ConnectionType, _ObjectType));
							objStructDiff.StructureDiffComments.Add(string.Format("The Parameter Definition does not exist in the Source {0}.", clsGeneral.getObjectTypeName(_ObjectType)));
						}
					}

					// Any recorded entry marks the pair as structurally different. With no
					// entries, the original ObjectPair, not the ObjectStructure, goes to the
					// identical list.
					if (objStructDiff.StructureDiffInSource.Count > 0 || objStructDiff.StructureDiffInTarget.Count > 0)
					{
						_ObjectsExistInBothWithDiffStructure.Add(objStructDiff);
					}
					else
					{
						_ObjectsExistInBothWithIdenticalStructure.Add(_CompareObj);
					}
				}
				#endregion
				else
				{
					#region Comparing differnt DB Engines
					// The target-side column names are resolved separately because in this branch
					// the two DataTables come from different engines and have different column
					// names.
					string Dtype2;
					string pName2;
					string sDefaultValue2;
					string isOutput2;
					string sequence2;

					// Max length, precision and scale have no target-side names here because this
					// branch never compares them.
					if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
					{
						pName2 = "PARAMETER NAME";
						sDefaultValue2 = "HAS DEFAULT VALUE";
						Dtype2 = "DATA TYPE";
						isOutput2 = "IS OUTPUT";
						sequence2 = "SEQUENCE";
					}
					else
					{
						pName2 = "PARAMETER_NAME";
						sDefaultValue2 = "DEFAULT_VALUE";
						Dtype2 = "DATATYPE";
						isOutput2 = "ISOUTPUT";
						sequence2 = "SEQUENCE";
					}

					if (sourceStructure.Rows.Count > targetStructure.Rows.Count)
					{
						DataRowCount = targetStructure.Rows.Count;
					}
					else
					{
						DataRowCount = sourceStructure.Rows.Count;
					}

					ObjectStructure objStructDiff = new ObjectStructure();
					objStructDiff.SourceObjectName = clsGeneral.ToObjectNameNoSchema(_CompareObj.SourceObjects);
					objStructDiff.TargetObjectName = clsGeneral.ToObjectNameNoSchema(_CompareObj.TargetObjects);
					objStructDiff.StructureDiffInSource = new List<string>();
					objStructDiff.StructureDiffInTarget = new List<string>();
					objStructDiff.StructureDiffComments = new List<string>();

					for (int j = 0; j < DataRowCount; j++)
					{
						// The "@" is removed so that a SQL Server name such as "@Id" matches an
						// Oracle name "ID" under the case-insensitive comparison.
						var spName = clsGeneral.ToStringNew(sourceStructure.Rows[j][pName]).Replace("@", string.Empty);
						var tpName = clsGeneral.ToStringNew(targetStructure.Rows[j][pName2]).Replace("@", string.Empty);

						string sb = string.Empty;
						// Defaults are compared only as flags through ParameterIsDefault, since
						// the two engines report them in different forms. Sequence is compared as
						// an integer and direction through ParameterIsOutput.
						if (clsGeneral.ToInteger(sourceStructure.Rows[j][sequence]) != clsGeneral.ToInteger(targetStructure.Rows[j][sequence2])
							|| !spName.Equals(tpName, StringComparison.CurrentCultureIgnoreCase)
							|| ParameterIsDefault(sourceStructure.Rows[j][sDefaultValue]) != ParameterIsDefault(targetStructure.Rows[j][sDefaultValue2])
							|| ParameterIsOutput(sourceStructure.Rows[j][isOutput]) != ParameterIsOutput(targetStructure.Rows[j][isOutput2]))
						{
							objStructDiff.StructureDiffInSource.Add(getParameterDefinition(sourceStructure.Rows[j], _CompareDatabaseObjects._SourceConnection._ConnectionType, _ObjectType));
							objStructDiff.StructureDiffInTarget.Add(getParameterDefinition(targetStructure.Rows[j], _CompareDatabaseObjects._TargetConnection._ConnectionType, _ObjectType));

							getFuncProcStructureDiffComments(clsGeneral.ToInteger(sourceStructure.Rows[j][sequence]), clsGeneral.ToInteger(targetStructure.Rows[j][sequence2]), ref sb, eFunctionProcedureObjectType.Sequence, IsProcedure);
							getFuncProcStructureDiffComments(spName, tpName, ref sb, eFunctionProcedureObjectType.ParameterName, IsProcedure);
							getFuncProcStructureDiffComments(ParameterIsDefault(sourceStructure.Rows[j][sDefaultValue]), ParameterIsDefault(targetStructure.Rows[j][sDefaultValue2]), ref sb, eFunctionProcedureObjectType.DefaultValue, IsProcedure);
							getFuncProcStructureDiffComments(ParameterIsOutput(sourceStructure.Rows[j][isOutput]), ParameterIsOutput(targetStructure.Rows[j][isOutput2]), ref sb, eFunctionProcedureObjectType.Output, IsProcedure);
							objStructDiff.StructureDiffComments.Add(sb);
						}
						else
						{
							// The type is checked only when name, sequence, default and direction
							// all match. The converter receives the non-Oracle side's type first
							// and the Oracle side's type second, whichever database is the source.
							List<KeyValuePair<clsTypeConverter.DataTypeDetails, clsTypeConverter.DataTypeDetails>> _tmpKeyValue;
							if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
							{
								_tmpKeyValue = clsTypeConverter.getSql_And_Oracle_DataTypeEquivalent(clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]), clsGeneral.ToStringNew(targetStructure.Rows[j][Dtype2]));
							}
							else
							{
								_tmpKeyValue = clsTypeConverter.getSql_And_Oracle_DataTypeEquivalent(clsGeneral.ToStringNew(targetStructure.Rows[j][Dtype2]), clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]));
							}

							// An empty list from the converter means the two type names are not
							// treated as equivalent. That is the only case in which this branch
							// reports a type difference.
							if (_tmpKeyValue.Count == 0)
							{
								objStructDiff.StructureDiffInSource.Add(getParameterDefinition(sourceStructure.Rows[j], _CompareDatabaseObjects._SourceConnection._ConnectionType, _ObjectType));
								objStructDiff.StructureDiffInTarget.Add(getParameterDefinition(targetStructure.Rows[j], _CompareDatabaseObjects._TargetConnection._ConnectionType, _ObjectType));

								getFuncProcStructureDiffComments(clsGeneral.ToStringNew(sourceStructure.Rows[j][Dtype]), clsGeneral.ToStringNew(targetStructure.Rows[j][Dtype2]), ref sb, eFunctionProcedureObjectType.DataType, IsProcedure);
								objStructDiff.StructureDiffComments.Add(sb);
							}
						}
					}

					// Extra rows are handled the same way as in the same-engine branch, with empty
					// strings keeping the three lists index-aligned.
					if (sourceStructure.Rows.Count > targetStructure.Rows.Count)
					{
						for (int j = DataRowCount; j < sourceStructure.Rows.Count; j++)
						{
							objStructDiff.StructureDiffInSource.Add(getParameterDefinition(sourceStructure.Rows[j], _CompareDatabaseObjects._SourceConnection._ConnectionType, _ObjectType));
							objStructDiff.StructureDiffInTarget.Add(string.Empty);
							objStructDiff.StructureDiffComments.Add(string.Format("The Parameter Definition does not exist in the Target {0}.", clsGeneral.getObjectTypeName(_ObjectType)));
						}
					}
					else if (sourceStructure.Rows.Count < targetStructure.Rows.Count)
					{
						for (int j = DataRowCount; j < targetStructure.Rows.Count; j++)
						{
							objStructDiff.StructureDiffInSource.Add(string.Empty);
							objStructDiff.StructureDiffInTarget.Add(getParameterDefinition(targetStructure.Rows[j], _CompareDatabaseObjects._TargetConnection._ConnectionType, _ObjectType));
							objStructDiff.StructureDiffComments.Add(string.Format("The Parameter Definition does not exist in the Source {0}.", clsGeneral.getObjectTypeName(_ObjectType)));
						}
					}

					// As in the same-engine branch, only an empty result sends the ObjectPair to
					// the identical list.
					if (objStructDiff.StructureDiffInSource.Count > 0 || objStructDiff.StructureDiffInTarget.Count > 0)
					{
						_ObjectsExistInBothWithDiffStructure.Add(objStructDiff);
					}
					else
					{
						_ObjectsExistInBothWithIdenticalStructure.Add(_CompareObj);
					}
					#endregion
				}
			}
			public string getParameterDefinition(DataRow row, clsGlobal.eDBConnectionType _ConnectionType, clsGlobal.eObjectType _ObjectType)
			{
				string value;
				string MaxLength, Precision, Scale, sDefaultValue, pName, Dtype, isOutput;

				if (_ConnectionType == clsGlobal.eDBConnectionType.SQL)
				{
					pName = "PARAMETER NAME";
					MaxLength = "MAX LENGTH";
					Precision = "PRECISION";
					Scale = "SCALE";
					sDefaultValue = "HAS DEFAULT VALUE";
					Dtype = "DATA TYPE";
					isOutput = "IS OUTPUT";
				}
				else
				{
					pName = "PARAMETER_NAME";
					MaxLength = "MAX_LENGTH";
					Precision = "PRECISION";
					Scale = "SCALE";
					sDefaultValue = "DEFAULT_VALUE";
					Dtype = "DATATYPE";
					isOutput = "ISOUTPUT";
				}

				// A row with an empty name is treated as a function's return value. It is shown as
				// "Returns <type>" with no direction or default part.
				if (row[pName].ToString() == string.Empty)
				{
					value = "Returns " + row[Dtype].ToString();
					if (clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("CHAR") ||
					 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("BINARY") ||
					 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Equals("TIME") ||
					 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Equals("DATETIME2") ||
					 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Equals("RAW"))
					{
						// The length suffix is added only for SQL Server and only when max length
						// is positive. A zero or non-numeric value, as converted by
						// clsGeneral.ToInteger, leaves just the type name.
						if (_ConnectionType == clsGlobal.eDBConnectionType.SQL && clsGeneral.ToInteger(row[MaxLength]) > 0)
						{
							value += string.Format("({0})", row[MaxLength]);
						}
					}
					else if (clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("NUMBER") ||
					 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("DECIMAL") ||
					 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("DOUBLE") ||
					 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("NUMERIC"))
					{
						if (_ConnectionType == clsGlobal.eDBConnectionType.SQL && clsGeneral.ToInteger(row[Precision]) > 0)
						{
							// The scale goes through ToInteger while precision is printed as
							// stored. Example: precision 10 and scale 0 give "(10, 0)".
							value += string.Format("({0}, {1})", row[Precision], clsGeneral.ToInteger(row[Scale]));
						}
					}
					return value;
				}

				// Any "@" in the stored name is stripped and a single "@" is added back. This
				// gives "@Id" whether the row holds "Id" or "@Id".
				value = "@" + row[pName].ToString().Replace("@", string.Empty) + " (" + row[Dtype].ToString();
				if (clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("CHAR") ||
				 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("BINARY") ||
				 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Equals("TIME") ||
				 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Equals("DATETIME2") ||
				 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Equals("RAW"))
				{
					if (_ConnectionType == clsGlobal.eDBConnectionType.SQL && clsGeneral.ToInteger(row[MaxLength]) > 0)
					{
						value += string.Format("({0})", row[MaxLength]);
					}
				}
				else if (clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("NUMBER") ||
				 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("DECIMAL") ||
				 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("DOUBLE") ||
				 clsGeneral.ToStringNew(row[Dtype]).ToUpper().Contains("NUMERIC"))
				{
					if (_ConnectionType == clsGlobal.eDBConnectionType.SQL && clsGeneral.ToInteger(row[Precision]) > 0)
					{
						value += string.Format("({0}, {1})", row[Precision], clsGeneral.ToInteger(row[Scale]));
					}
				}
				// Direction is shown only for procedures. A function parameter goes straight from
				// its type to the default part.
				if (_ObjectType == clsGlobal.eObjectType.Procedures)
				{
					if (ParameterIsOutput(row[isOutput]))
					{
						value += ", Output";
					}
					else
					{
						value += ", Input";
					}
				}
				// The closing parenthesis is part of both suffixes, so every named-parameter
				// definition ends with ", Default)" or ", No Default)".
				value += ParameterIsDefault(row[sDefaultValue]) ? ", Default)" : ", No Default)";
				return value;
			}

			#region Constraint

			/// <summary>
			/// Accepts the spelled-out type "FOREIGN KEY" or the single-letter code "R",
			/// case-insensitively. The single-letter form is Oracle's constraint-type code for a
			/// referential constraint.
			/// </summary>
			private bool IsForeignKeyConstraint(object ConstraintType)
			{
				if (clsGeneral.ToStringNew(ConstraintType).Equals("FOREIGN KEY", StringComparison.CurrentCultureIgnoreCase)
					|| clsGeneral.ToStringNew(ConstraintType).Equals("R", StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// Accepts "CHECK" or the code "C", case-insensitively. Any other value returns false.
			/// </summary>
			private bool IsCheckConstraint(object ConstraintType)
			{
				if (clsGeneral.ToStringNew(ConstraintType).Equals("CHECK", StringComparison.CurrentCultureIgnoreCase)
					|| clsGeneral.ToStringNew(ConstraintType).Equals("C", StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// Accepts "UNIQUE" or the code "U", case-insensitively. Any other value, including an
			/// empty string, returns false.
			/// </summary>
			private bool IsUniqueConstraint(object ConstraintType)
			{
				if (clsGeneral.ToStringNew(ConstraintType).Equals("UNIQUE", StringComparison.CurrentCultureIgnoreCase)
					|| clsGeneral.ToStringNew(ConstraintType).Equals("U", StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
				return false;
			}
			#endregion
		}
	}
}
