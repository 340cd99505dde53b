/*
 * Builds an outline of an UnrealScript class file: the class and parent names, variables,
 * functions, events, states, and the defaultproperties and replication blocks, each with its line.
 * CreateFromScript reads the file and passes it to Uncomment, which blanks strings and comments
 * but keeps every line. Analyze then walks the result, tracking brace depth and the current state,
 * and turns keyword statements into desc entries using regexes built once in the static
 * constructor. Outlines can be saved to and loaded from XML. The public methods show any exception
 * in an ExceptionMessageBox and return an empty outline or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnrealDebugger {
	[Serializable]
	public class ScriptOutline {
		/// <summary>
		/// Line is the 1-based file line where the keyword was found, Identifier is the name a
		/// regex extracted, and Statement is the declaration with its whitespace runs collapsed.
		/// The parameterless constructors let XmlSerializer rebuild entries.
		/// </summary>
		[Serializable]
		public class ScriptDesc {
			public int Line { get; set; }
			public string Identifier { get; set; }
			public string Statement { get; set; }

			public ScriptDesc() { 
				this.Line = 0;
				this.Identifier = "";
				this.Statement = "";
			}
			public ScriptDesc(int line, string identifier, string statement) { 
				this.Line = line;
				this.Identifier = identifier;
				this.Statement = statement;
			}
		}

		[Serializable]
		public class DefaultPropertiesDesc : ScriptDesc {
			public DefaultPropertiesDesc() : base() { }
			public DefaultPropertiesDesc(int line) : base(line, "defaultproperties", "") { }

			public override string ToString() { return this.Identifier + "@" + this.Line.ToString(); }
		}
		[Serializable]
		public class ReplicationDesc : ScriptDesc {
			public ReplicationDesc() : base() { }
			public ReplicationDesc(int line) : base(line, "replication", "") { }

			public override string ToString() { return this.Identifier + "@" + this.Line.ToString(); }
		}

		[Serializable]
		public class StateDesc : ScriptDesc {
			public StateDesc() : base() { }
			public StateDesc(int line, string identifier, string statement)
				: base(line, identifier, statement) { }

			public override string ToString() { return this.Identifier + "@" + this.Line.ToString(); }
		}
		[Serializable]
		public class VarDesc : ScriptDesc {
			public VarDesc() : base() { }
			public VarDesc(int line, string identifier, string statement)
				: base(line, identifier, statement) { }

			public override string ToString() { return this.Identifier + "@" + this.Line.ToString(); }
		}
		[Serializable]
		public class FunctionDesc : ScriptDesc {
			public string State { get; set; }

			public FunctionDesc() : base() { this.State = ""; }
			public FunctionDesc(int line, string identifier, string statement, string state)
				: base(line, identifier, statement) { this.State = state; }

			public override string ToString() { return this.State + ":" + this.Identifier + "@" + this.Line.ToString(); }
		}
		[Serializable]
		public class EventDesc : ScriptDesc {
			public string State { get; set; }

			public EventDesc() : base() { this.State = ""; }
			public EventDesc(int line, string identifier, string statement, string state)
				: base(line, identifier, statement) { this.State = state; }

			public override string ToString() { return this.State + ":" + this.Identifier + "@" + this.Line.ToString(); }
		}

		enum CommentType {
			None,
			String,
			SingleLine,
			MultiLine,
		};

		/// <summary>
		/// Braces set the block depth in Analyze. ReadStatement also stops at ';', so a statement
		/// ends at the end of a declaration or at a block edge.
		/// </summary>
		private static char[] _blockSeparators;
		private static char[] _statementSeparators;
		private static Regex _regexKeywords;
		private static Regex _regexStatement;
		private static Regex _regexVarName;
		private static Regex _regexFunctionName;
		private static Regex _regexEventName;
		private static Regex _regexClassName;
		private static Regex _regexParentName;
		private static Regex _regexStateName;

		/// <summary>
		/// These names are both the alternatives in the keyword regex and the TryParse targets in
		/// FindKeyword, so the members decide which words Analyze reacts to.
		/// </summary>
		enum Keywords { Var, Function, Event, State, Class, DefaultProperties, Replication, CppText };

		public string Class { get; set; }
		public string Parent { get; set; }

		public DefaultPropertiesDesc DefaultProperties { get; set; }

		public ReplicationDesc Replication { get; set; }

		public List<VarDesc> Variables { get; set; }
		public List<FunctionDesc> Functions { get; set; }
		public List<EventDesc> Events { get; set; }
		public List<StateDesc> States { get; set; }

		public ScriptOutline() {
			this.Class = "";
			this.Parent = "";

			this.DefaultProperties = null;
			this.Replication = null;

			this.Functions = new List<FunctionDesc>();
			this.Events = new List<EventDesc>();
			this.Variables = new List<VarDesc>();
			this.States = new List<StateDesc>();
		}

		/// <summary>
		/// Any I/O or parsing failure is shown to the user and an empty outline is returned, so a
		/// caller always gets an outline.
		/// </summary>
		public static ScriptOutline CreateFromScript(string file) {
			ScriptOutline outline = null;

			try {
				using (StreamReader sr = new StreamReader(file)) {
					string contents = sr.ReadToEnd();
					contents = ScriptOutline.Uncomment(contents);
					outline = ScriptOutline.Analyze(contents);
				}
			} catch(Exception e) {
				Exception newEx = new Exception("There was an error while parsing the script contents for file '" + file + "'. Script outline will not be available", e);
				newEx.Source = e.Source;

				ExceptionMessageBox messageBox = new ExceptionMessageBox(newEx);
				messageBox.ShowDialog();

				return new ScriptOutline();
			}

			return outline;
		}

		static ScriptOutline() {
			string keywords = "";
			var values = Enum.GetNames(typeof(Keywords));
			foreach(var name in values) {
				if(keywords.Length > 0)
					keywords += "|";

				keywords += name;
			}

			_blockSeparators = new char[] { '{', '}' };
			_statementSeparators = new char[] { '{', '}', ';' };
			// Matches whole words in any case, so DefaultProperties and defaultproperties both
			// match but GotoState does not.
			_regexKeywords = new Regex(@"\b(" + keywords + @")\b", RegexOptions.Compiled | RegexOptions.IgnoreCase);
			// Collapses each whitespace run, line breaks included, to one space, so the
			// single-whitespace lookbehinds below also work on statements spread over several
			// lines.
			_regexStatement = new Regex(@"\s+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
			// Scans from the right for the last word before an optional [size] and optional
			// <metadata> at the end: var() int Health<Tooltip=HP> gives Health, and var int
			// Ammo[4] gives Ammo.
			_regexVarName = new Regex(@"\w+(?=\s*(\[[^\]]+\])?\s*(\<[^\>].*\>\s*)?$)", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
			// Takes the last word directly followed by a parameter list, so simulated function
			// bool CanFire(int Mode) gives CanFire. The event regex uses the same pattern.
			_regexFunctionName = new Regex(@"\w+(?=\s*\([^\)]*\).*$)", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
			_regexEventName = new Regex(@"\w+(?=\s*\([^\)]*\).*$)", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
			// Both names come from the first class statement: class MyPawn extends Pawn gives
			// MyPawn and Pawn. With no extends, Parent stays empty.
			_regexClassName = new Regex(@"(?<=\bclass\s)\w+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
			_regexParentName = new Regex(@"(?<=\sextends\s)\w+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
			// Takes the word after the last state, so auto state Idle gives Idle; whitespace must
			// come before state.
			_regexStateName = new Regex(@"(?<=\sstate\s)\w+", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
		}

		/// <summary>
		/// Strips strings and comments but keeps one output line per input line, so line numbers
		/// reported by Analyze match the file.
		/// </summary>
		private static string Uncomment(string source) {
			var writer = new StringWriter();
			var reader = new StringReader(source);

			string line = null;

			var commentType = CommentType.None;
			while((line = reader.ReadLine()) != null) {
				// Each pass handles what is left of the line in the current mode, writes the part
				// to keep, and cuts off the consumed prefix. Consumed defaults to the whole rest
				// of the line.
				while(line.Length > 0) {
					int consumed = line.Length;
					string newLine = line;

					switch(commentType) {
						// Each marker is searched only in the text before the one found earlier,
						// so the earliest wins. In x = "a//b"; the quote at index 4 wins, and the
						// // inside the string is ignored.
						case CommentType.None: {
							int startIdx = newLine.IndexOf('"');
							if(startIdx >= 0) {
								consumed = startIdx + 1;

								newLine = startIdx > 0 ? line.Substring(0, startIdx) : "";
								commentType = CommentType.String;
							}

							int pos = newLine.IndexOf("//");
							if(pos >= 0) {
								consumed = pos + 2;

								newLine = pos > 0 ? line.Substring(0, pos) : "";
								commentType = CommentType.SingleLine;
							}

							pos = newLine.IndexOf("/*");
							if(pos >= 0) {
								consumed = pos + 2;

								newLine = pos > 0 ? line.Substring(0, pos) : "";
								commentType = CommentType.MultiLine;
							}
							break;
						}
						// Drops text up to and including the closing quote. With no closing quote,
						// the rest of the line is dropped and the string carries on to the next
						// line.
						case CommentType.String: {
							int pos = newLine.IndexOf('"');
							if(pos >= 0) {
								consumed = pos + 1;

								// A quote right after a backslash counts as escaped, so the string
								// goes on.
								commentType = (pos > 0 && line[pos - 1] == '\\') ? CommentType.String : CommentType.None;
							}
							newLine = "";
							break;
						}
						case CommentType.SingleLine: {
							newLine = "";
							commentType = CommentType.None;
							break;
						}
						// Drops text up to and including the closer. If there is none on this
						// line, the whole line is dropped and the comment carries on.
						case CommentType.MultiLine: {
							int pos = newLine.IndexOf("*/");
							if(pos >= 0) {
								consumed = pos + 2;
								commentType = CommentType.None;
							}
							newLine = "";
							break;
						}
					}

					line = line.Substring(consumed);
					writer.Write(newLine);
				}

				// A // comment ends with its line. This reset also covers a // at the very end of
				// a line, where the inner loop stopped before the SingleLine case could run.
				if(commentType == CommentType.SingleLine) {
					commentType = CommentType.None;
				}

				writer.WriteLine();
			}
			reader.Close();

			return writer.ToString();
		}

		/// <summary>
		/// Finds the first keyword in [startPos, endPos), sets keyword to its enum value and
		/// returns its index. Otherwise it returns -1 and leaves keyword unchanged.
		/// </summary>
		private static int FindKeyword(string source, int startPos, int endPos, ref Keywords keyword) {
			var match = _regexKeywords.Match(source, startPos, endPos - startPos);
			if(match.Success) {
				Enum.TryParse<Keywords>(match.Value, true, out keyword);
				return match.Index;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index of the next newline at or after startPos, or the text length if there
		/// is none.
		/// </summary>
		private static int ReadLine(string source, int startPos) {
			int endPos = source.IndexOf('\n', startPos);
			return endPos >= 0 ? endPos : source.Length;
		}

		/// <summary>
		/// Widens the span from currentPos backwards and forwards to the nearest '{', '}', ';' or
		/// end of text, leaving the separators out. A declaration split over several lines
		/// therefore comes back whole. Returns whether the span is non-empty.
		/// </summary>
		private static bool ReadStatement(string source, int currentPos, ref int startPos, ref int endPos) {
			startPos = currentPos;
			while(startPos > 0 && !_statementSeparators.Contains(source[startPos - 1]))
				startPos--;

			endPos = currentPos;
			while(endPos < source.Length && !_statementSeparators.Contains(source[endPos]))
				endPos++;

			return (endPos - startPos) > 0;
		}

		/// <summary>
		/// lineCount counts from 1 and blockDepth carries across lines. state names the state block
		/// being read, and inCppText marks a cpptext body to skip until its braces close.
		/// </summary>
		private static ScriptOutline Analyze(string source) {
			ScriptOutline outline = new ScriptOutline();

			string state = "";

			bool inCppText = false;
			int lineCount = 0;
			int blockDepth = 0;
			int lineStartPos = 0;
			int lineEndPos = 0;
			// Stops at the last newline; Uncomment ends every line with a line break, so no text
			// lies after it.
			while((lineEndPos = ScriptOutline.ReadLine(source, lineStartPos)) < source.Length) {	
				lineCount++;
				while(lineStartPos < lineEndPos) {
					// Steps past the next brace on the line, if any, and updates the depth first,
					// so the keyword search below covers only the text after that brace up to the
					// line end.
					int separatorPos = source.IndexOfAny(_blockSeparators, lineStartPos, lineEndPos - lineStartPos);
					if(separatorPos >= 0) {
						lineStartPos = separatorPos + 1;
						blockDepth += source[separatorPos] == '{' ? 1 : -1;
						if(blockDepth == 0) {
							state = "";
							inCppText = false;
						}
					}

					// Keywords are read only at depth 0 or directly inside a state block. Bodies
					// of top-level functions, defaultproperties, replication and cpptext are
					// skipped, as is anything nested deeper inside a state.
					if(!inCppText && !(blockDepth > 0 && state.Length == 0) && !(blockDepth > 1)) {
						Keywords foundKeyword = Keywords.Var;
						int pos = ScriptOutline.FindKeyword(source, lineStartPos, lineEndPos, ref foundKeyword);
						if(pos >= 0) {
							int startStmtPos = 0;
							int endStmtPos = 0;
							ScriptOutline.ReadStatement(source, pos, ref startStmtPos, ref endStmtPos);

							// A statement written as var int with Health on the next line becomes
							// var int Health.
							string statement = _regexStatement.Replace(source.Substring(startStmtPos, endStmtPos - startStmtPos), " ");

							switch(foundKeyword) {
								case Keywords.Class: {
									if(outline.Class.Length == 0) {
										outline.Class = _regexClassName.Match(statement).Value;
										outline.Parent = _regexParentName.Match(statement).Value;
									}
									break;
								}
								case Keywords.Var: {
									var identifier = _regexVarName.Match(statement).Value;
									outline.Variables.Add(new VarDesc(lineCount, identifier, statement));
									break;
								}
								case Keywords.Function: {
									var identifier = _regexFunctionName.Match(statement).Value;
									outline.Functions.Add(new FunctionDesc(lineCount, identifier, statement, (state.Length > 0 ? state : "\tGlobal")));
									break;
								}
								case Keywords.Event: {
									var identifier = _regexEventName.Match(statement).Value;
									outline.Events.Add(new EventDesc(lineCount, identifier, statement, (state.Length > 0 ? state : "\tGlobal")));
									break;
								}
								case Keywords.State: {
									var identifier = _regexStateName.Match(statement).Value;
									outline.States.Add(new StateDesc(lineCount, identifier, statement));
									// Every function and event found at depth 1 belongs to this
									// state until its block closes and the depth returns to 0.
									state = identifier;
									break;
								}
								case Keywords.DefaultProperties: {
									outline.DefaultProperties = new DefaultPropertiesDesc(lineCount);
									break;
								}
								case Keywords.Replication: {
									outline.Replication = new ReplicationDesc(lineCount);
									break;
								}
								case Keywords.CppText: {
									// From here no keyword is read until the depth is back to 0.
									inCppText = true;
									break;
								}
							}
						}
					}

					lineStartPos = separatorPos >= 0 ? separatorPos + 1 : (lineEndPos + 1);
				}
				// An empty line, or one ending in a brace, leaves the inner loop at its newline.
				lineStartPos = lineEndPos + 1;
			}

			// The lists end up in case-insensitive name order, not file order; Line keeps each
			// entry's position.
			outline.Variables.Sort((VarDesc a, VarDesc b) => { return String.Compare(a.Identifier, b.Identifier, true); });
			outline.Functions.Sort((FunctionDesc a, FunctionDesc b) => { return String.Compare(a.Identifier, b.Identifier, true); });
			outline.Events.Sort((EventDesc a, EventDesc b) => { return String.Compare(a.Identifier, b.Identifier, true); });
			outline.States.Sort((StateDesc a, StateDesc b) => { return String.Compare(a.Identifier, b.Identifier, true); });

			return outline;
		}

		public bool SaveToXml(string file) {
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(ScriptOutline));
				using(TextWriter textWriter = new StreamWriter(file)) {
					serializer.Serialize(textWriter, this);
				}
				return true;
			} catch(Exception ex) {
				ExceptionMessageBox messageBox = new ExceptionMessageBox(ex);
				messageBox.ShowDialog();
				return false;
			}
		}

		/// <summary>
		/// Reads an outline written by SaveToXml; on any error it shows the exception and returns
		/// an empty outline.
		/// </summary>
		public static ScriptOutline LoadFromXml(string file) {
			try {
				ScriptOutline sd = null;

				XmlSerializer deserializer = new XmlSerializer(typeof(ScriptOutline));
				using(TextReader textReader = new StreamReader(file)) {
					sd = deserializer.Deserialize(textReader) as ScriptOutline;
				}

				return sd;
			} catch(Exception ex) {
				ExceptionMessageBox messageBox = new ExceptionMessageBox(ex);
				messageBox.ShowDialog();

				return new ScriptOutline();
			}
		}
	}
}
