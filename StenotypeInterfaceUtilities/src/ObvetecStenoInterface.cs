/*
 * Turns stroke text into output text and listener events. ProcessInput cuts input into LookUp
 * matches and hands each chosen translation to Emit. Emit runs ProcessToken, which strips inline
 * markers, raises CORSIVO, GRASSETTO, SOTTOLINEATO, A_CAPO, CANCELLA_PAROLA and ELIMINA_SPAZIO
 * events, applies case rules and may start a pending command. Emit then applies spacing and ending
 * replacements and sends the text through callbackStringa, or appends it to accumulated while
 * pendingCommand is set. CommitPending merges that buffer with the command, and ProcessInput emits
 * the result. Flags such as atPhraseStart, afterNumber and spaceBeforeNext carry over between
 * emits, so call order shapes the output.
 */
namespace StenotypeInterfaceUtilities
{
    using System;
    using System.Collections.Generic;

    public partial class ObvetecStenoInterface : IDisposable
    {
        /// <summary>
        /// Chooses which of two replacements MapSuffix puts in when the penultimate character
        /// equals the bp(-875308300) value.
        /// </summary>
        private bool useAltSuffixes;
        /// <summary>
        /// Gates Emit's list of ending replacements; when false those checks are skipped entirely.
        /// </summary>
        private bool applyReplacements;
        /// <summary>
        /// Gates Emit's spacing rules for spaceBeforeNext, dropTrailingChar and the after-number
        /// separator; with it false, UpdateFlags still sets those flags but Emit does not act on
        /// them.
        /// </summary>
        private bool spacingEnabled;
        /// <summary>
        /// Command text stored by ProcessToken; while non-empty, Emit appends output to accumulated
        /// instead of sending it, until CommitPending and ProcessInput resolve it. Every reset sets
        /// it to string.Empty.
        /// </summary>
        private string pendingCommand;

        /// <summary>
        /// Rewrites the second-to-last character of s to a replacement value, keeping the text
        /// before it and the last character; ProcessInput calls it only when mapSuffixes is set and
        /// no phrases are queued.
        /// </summary>
        private string MapSuffix(string s)
        {
            // A one-character s, or one containing the bp(-875369834) value, comes back unchanged.
            if (s.IndexOf(StringLookup.bp(-875369834)) < 0 && s.Length > 1)
            {
                // For s of length 2 the prefix is empty; for length 5 it is the first 3
                // characters and penultimate is the 4th.
                string penultimate = s.Substring(s.Length - 2, 1);
                string prefix;
                if (s.Length < 3)
                {
                    prefix = string.Empty;
                }
                else
                {
                    prefix = s.Substring(0, s.Length - 2);
                }
                // Each check compares the same penultimate taken before any rewrite; a match
                // rebuilds s as prefix + replacement + last character, so "abXc" with X matching
                // becomes "ab" + replacement + "c".
                if (penultimate == StringLookup.bp(-875308398))
                {
                    s = prefix + StringLookup.bp(-875369979) + s.Substring(s.Length - 1, 1);
                }
                if (penultimate == StringLookup.bp(-875308449))
                {
                    s = prefix + StringLookup.bp(-875369934) + s.Substring(s.Length - 1, 1);
                }
                if (penultimate == StringLookup.bp(-875308124))
                {
                    s = prefix + StringLookup.bp(-875369949) + s.Substring(s.Length - 1, 1);
                }
                if (penultimate == StringLookup.bp(-875308226))
                {
                    s = prefix + StringLookup.bp(-875369904) + s.Substring(s.Length - 1, 1);
                }
                // For the bp(-875308300) character the replacement depends on useAltSuffixes.
                if (useAltSuffixes)
                {
                    if (penultimate == StringLookup.bp(-875308300))
                    {
                        s = prefix + StringLookup.bp(-875369956) + s.Substring(s.Length - 1, 1);
                    }
                }
                else if (penultimate == StringLookup.bp(-875308300))
                {
                    s = prefix + StringLookup.bp(-875369964) + s.Substring(s.Length - 1, 1);
                }
            }
            return s;
        }

        /// <summary>
        /// Greedy longest-prefix match: for each pass, try the whole remaining text, then drop one
        /// trailing character at a time until LookUp reports a dictionary hit, emit it, and continue
        /// with the unmatched tail.
        /// </summary>
        private void ProcessInput(string s)
        {
            // cut carries the match position out of the for loop: cut equal to rest.Length
            // afterwards means no prefix matched, while a smaller value means the first
            // rest.Length - cut characters were matched and cut characters are left.
            int cut = 0;
            string rest = s;
            string com;
            // firstPass is cleared after the first pass's emission, so the first-match rules below
            // apply at most once per call.
            bool firstPass = true;
            // cut is never negative after the for loop, so this loop ends only through its break
            // statements.
            while (cut >= 0)
            {
                for (cut = 0; cut < rest.Length; cut++)
                {
                    // cut counts characters removed from the end, so with rest of length 6 and cut
                    // 2 the candidate is the first 4 characters.
                    string candidate = rest.Substring(0, rest.Length - cut);
                    // A prefix equal to the bp(-875369842) value, which HandleCommand also checks,
                    // ends the search before LookUp with cut below rest.Length, so that prefix is
                    // dropped without output and the next pass takes the rest.
                    if (candidate == StringLookup.bp(-875369842))
                    {
                        break;
                    }
                    string sem;
                    bool found;
                    int idx;
                    // LookUp fills found, the two candidate outputs com and sem, and bInz; the
                    // branches below pick between com and sem from bInz, atPhraseStart, cut and
                    // firstPass.
                    LookUp(candidate, out found, out com, out sem, out bool bInz, out idx);
                    if (found)
                    {
                        // Only the first match of the call, when nothing is pending, picks between
                        // the two outputs by bInz and atPhraseStart; later passes use the general
                        // rule below.
                        if (((cut == 0 & firstPass) || pendingPhrases.Count > 0) && firstPass)
                        {
                            // The test above reduces to firstPass together with a whole-input
                            // match or a non-empty pendingPhrases. Here bInz with atPhraseStart
                            // picks sem, bInz without it picks com, and no bInz picks sem; an
                            // empty pick moves on to a shorter prefix.
                            if (bInz)
                            {
                                if (atPhraseStart)
                                {
                                    if (!(sem != string.Empty))
                                    {
                                        continue;
                                    }
                                    if (mapSuffixes && pendingPhrases.Count == 0)
                                    {
                                        sem = MapSuffix(sem);
                                    }
                                    Emit(sem);
                                    break;
                                }
                                if (!(com != string.Empty))
                                {
                                    continue;
                                }
                                if (mapSuffixes && pendingPhrases.Count == 0)
                                {
                                    com = MapSuffix(com);
                                }
                                Emit(com);
                                break;
                            }
                            if (!(sem != string.Empty))
                            {
                                continue;
                            }
                            if (mapSuffixes && pendingPhrases.Count == 0)
                            {
                                sem = MapSuffix(sem);
                            }
                            Emit(sem);
                            break;
                        }
                        // After the first pass, or on the first pass when a shorter prefix matched
                        // and nothing is queued, com is used unless bInz holds for a whole-rest
                        // match at a phrase start.
                        bool useCom = true;
                        if (bInz && cut == 0 && atPhraseStart)
                        {
                            useCom = false;
                        }
                        if (useCom)
                        {
                            // Right(rest, cut) being empty is also the condition that ends the
                            // outer loop after this emit, so only the final piece of the input has
                            // its ending mapped.
                            if (mapSuffixes && Right(rest, cut) == string.Empty && pendingPhrases.Count == 0)
                            {
                                com = MapSuffix(com);
                            }
                            // An empty com, even after mapping, is not emitted; the loop tries a
                            // shorter prefix.
                            if (!(com != string.Empty))
                            {
                                continue;
                            }
                            Emit(com);
                            break;
                        }
                        if (mapSuffixes && Right(rest, cut) == string.Empty && pendingPhrases.Count == 0)
                        {
                            sem = MapSuffix(sem);
                        }
                        // An empty sem falls through without break, so the next shorter prefix is
                        // tried.
                        if (sem != string.Empty)
                        {
                            Emit(sem);
                            break;
                        }
                    }
                }
                // No prefix matched at all: queued phrases are replayed first, then the raw input
                // is reported through ReportError.
                if (cut >= rest.Length)
                {
                    if (pendingPhrases.Count > 0)
                    {
                        // The queue is replayed before the error is reported, and ReportError
                        // receives the whole original s, not only the unmatched part.
                        FlushPhrases();
                        ReportError(s);
                        break;
                    }
                    // With nothing queued the miss is not reported; the call just ends, first
                    // finishing any pending command.
                    if (!(pendingCommand != string.Empty))
                    {
                        break;
                    }
                    // pendingCommand must be cleared before Emit(accumulated), since Emit appends
                    // to accumulated instead of sending while a command is pending; CommitPending
                    // leaves it set when accumulated was empty.
                    CommitPending();
                    pendingCommand = string.Empty;
                    Emit(accumulated);
                    accumulated = string.Empty;
                    break;
                }
                rest = Right(rest, cut);
                if (rest == string.Empty)
                {
                    break;
                }
                // From the second pass on, matches use only the general com/sem rule.
                firstPass = false;
            }
            // A command started by an Emit during this call is finished once all input is
            // consumed, with the same clear-before-emit order as above.
            if (pendingCommand != string.Empty)
            {
                CommitPending();
                pendingCommand = string.Empty;
                Emit(accumulated);
                accumulated = string.Empty;
            }
        }

        /// <summary>
        /// Copies and clears pendingPhrases before replaying, because each replayed ProcessInput
        /// reads pendingPhrases.Count and may flush; with the list already empty those nested calls
        /// take the normal path and cannot replay the same entries again.
        /// </summary>
        private void FlushPhrases()
        {
            List<ClassBattute> queued = new List<ClassBattute>();
            for (int i = 0; i < pendingPhrases.Count; i++)
            {
                queued.Add(pendingPhrases[i]);
            }
            pendingPhrases.Clear();
            for (int j = 0; j < queued.Count; j++)
            {
                // Each queued entry's Bat text is fed back through ProcessInput in queue order.
                ProcessInput(queued[j].Bat);
            }
        }

        /// <summary>
        /// Trimming overload of SplitOnce, which CommitPending uses to walk space-separated words.
        /// </summary>
        private string SplitOnce(out string rest, string text, char[] separators)
        {
            return SplitOnce(out rest, text, true, separators);
        }

        /// <summary>
        /// Splits text at the first separator only. rest receives the remainder or null when there is
        /// none; trim controls trimming of both parts. A null text returns null.
        /// </summary>
        private string SplitOnce(out string rest, string text, bool trim, char[] separators)
        {
            rest = null;
            if (text == null)
            {
                return null;
            }
            // A count of 2 keeps everything after the first separator together, so "a b c" gives
            // "a" with rest "b c"; text without a separator, including the empty string, gives one
            // part and leaves rest null.
            string[] parts = text.Split(separators, 2);
            if (parts.Length > 1)
            {
                rest = (trim ? parts[1].Trim() : parts[1]);
            }
            if (!trim)
            {
                return parts[0];
            }
            return parts[0].Trim();
        }

        /// <summary>
        /// Resolves pendingCommand against accumulated. With an empty buffer it takes the command
        /// text before the first bp(-875369515) value, which must be present or Substring gets -1
        /// and throws. Otherwise it scans the words after that value for one the buffer starts
        /// with, and prefixes the buffer with either the text past the bp(-875369528) marker or the
        /// text before the bp(-875369515) value.
        /// </summary>
        private void CommitPending()
        {
            if (accumulated == string.Empty)
            {
                accumulated = pendingCommand.Substring(0, pendingCommand.IndexOf(StringLookup.bp(-875369515)));
            }
            else
            {
                if (!(pendingCommand != string.Empty))
                {
                    return;
                }
                // The word list starts 4 characters past the start of the first bp(-875369515)
                // value.
                int listStart = pendingCommand.IndexOf(StringLookup.bp(-875369515)) + 4;
                char[] separators;
                bool found;
                int markerIndex = pendingCommand.IndexOf(StringLookup.bp(-875369528));
                separators = new char[]{' '};
                string rest = pendingCommand.Substring(listStart, pendingCommand.Length - listStart);
                string remainder;
                string candidate = SplitOnce(out remainder, rest, separators);
                found = false;
                rest = remainder;
                // An empty word, such as from two spaces in a row, ends the scan.
                while (candidate != string.Empty)
                {
                    // Only the candidate's length is taken from the buffer, capped at the buffer's
                    // length, then lowercased; the candidate itself is not lowercased. Candidate
                    // "de" matches buffer "Dello", while "della" cannot match buffer "De" because
                    // the lengths differ.
                    string accumulatedStart = accumulated.Substring(0, (candidate.Length <= accumulated.Length) ? candidate.Length : accumulated.Length);
                    accumulatedStart = accumulatedStart.ToLower();
                    if (candidate == accumulatedStart)
                    {
                        found = true;
                        break;
                    }
                    if (rest.Length < 1)
                    {
                        break;
                    }
                    candidate = SplitOnce(out remainder, rest, separators);
                    rest = remainder;
                    // A word starting with the bp(-875369528) value ends the scan without being
                    // compared.
                    if (candidate.StartsWith(StringLookup.bp(-875369528)))
                    {
                        break;
                    }
                }
                if (found)
                {
                    string afterMarker = Right(pendingCommand, pendingCommand.Length - (markerIndex + 8));
                    // One exact buffer value is swapped for a fixed replacement before the join;
                    // other buffers are kept as they are.
                    if (accumulated == StringLookup.bp(-875307439))
                    {
                        accumulated = StringLookup.bp(-875369477);
                    }
                    // Both outcomes join with the bp(-875308871) value, the same one Emit prepends
                    // for spacing and UpdateFlags treats as a phrase-start ending.
                    accumulated = afterMarker + StringLookup.bp(-875308871) + accumulated;
                }
                else
                {
                    string beforeMarker = pendingCommand.Substring(0, pendingCommand.IndexOf(StringLookup.bp(-875369515)));
                    accumulated = beforeMarker + StringLookup.bp(-875308871) + accumulated;
                }
                // Only this branch clears pendingCommand; the empty-buffer branch leaves that to
                // the caller.
                pendingCommand = string.Empty;
            }
        }

        /// <summary>
        /// Maps a whole command string to a fixed emission or a listener event. It returns true for
        /// any recognized string, even when listener is null and nothing is sent; only unrecognized
        /// strings return false. The first case emits the bp(-875369492) token, which ProcessToken
        /// answers with CANCELLA_PAROLA.
        /// </summary>
        private bool HandleCommand(string s)
        {
            if (s == StringLookup.bp(-875369842))
            {
                Emit(StringLookup.bp(-875369492));
            }
            else if (s == StringLookup.bp(-875366751))
            {
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.CORSIVO);
                }
            }
            else if (s == StringLookup.bp(-875366713))
            {
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.GRASSETTO);
                }
            }
            else if (s == StringLookup.bp(-875366680))
            {
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.SOTTOLINEATO);
                }
            }
            else if (s == StringLookup.bp(-875366516))
            {
                if (listener != null)
                {
                    listener.callbackEventoAudio(tipoEventoAudio.PLAY);
                }
            }
            else if (s == StringLookup.bp(-875366476))
            {
                if (listener != null)
                {
                    listener.callbackEventoAudio(tipoEventoAudio.PAUSA);
                }
            }
            else if (s == StringLookup.bp(-875366436))
            {
                if (listener != null)
                {
                    listener.callbackEventoAudio(tipoEventoAudio.AVANTI);
                }
            }
            else if (s == StringLookup.bp(-875366462))
            {
                if (listener != null)
                {
                    listener.callbackEventoAudio(tipoEventoAudio.INDIETRO);
                }
            }
            else if (s == StringLookup.bp(-875366903))
            {
                // The fixed strings emitted by these cases go through Emit, so the usual
                // ProcessToken and spacing rules apply to them.
                Emit(StringLookup.bp(-875369708));
            }
            else if (s == StringLookup.bp(-875366871))
            {
                Emit(StringLookup.bp(-875370340));
            }
            else if (s == StringLookup.bp(-875366819))
            {
                Emit(StringLookup.bp(-875370268));
            }
            else if (s == StringLookup.bp(-875366832))
            {
                Emit(StringLookup.bp(-875370388));
            }
            else if (s == StringLookup.bp(-875366845))
            {
                Emit(StringLookup.bp(-875369998));
            }
            else if (s == StringLookup.bp(-875366794))
            {
                Emit(StringLookup.bp(-875370118));
            }
            else
            {
                if (!(s == StringLookup.bp(-875366806)))
                {
                    return false;
                }
                Emit(StringLookup.bp(-875368766));
            }
            return true;
        }

        /// <summary>
        /// Rewrites one token before Emit sends it, returning the text to send, or empty when the
        /// token was fully handled here. Checks run in a fixed order: three wrap markers, the
        /// delete token, the break marker, then case markers, capitalization and the command
        /// marker. Those first five cases return early, so a token carrying several of them is
        /// handled only by the first.
        /// </summary>
        private string ProcessToken(string s)
        {
            if (s.IndexOf(StringLookup.bp(-875366697)) >= 0)
            {
                // Every occurrence is removed before the nested Emit, which keeps that Emit's own
                // ProcessToken call from matching this branch again; the events bracket the
                // emitted text, and the empty return leaves the outer Emit nothing to send.
                s = s.Replace(StringLookup.bp(-875366697), string.Empty);
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.CORSIVO);
                }
                Emit(s);
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.CORSIVO);
                }
                return string.Empty;
            }
            if (s.IndexOf(StringLookup.bp(-875366662)) >= 0)
            {
                s = s.Replace(StringLookup.bp(-875366662), string.Empty);
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.GRASSETTO);
                }
                Emit(s);
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.GRASSETTO);
                }
                return string.Empty;
            }
            if (s.IndexOf(StringLookup.bp(-875366884)) >= 0)
            {
                s = s.Replace(StringLookup.bp(-875366884), string.Empty);
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.SOTTOLINEATO);
                }
                Emit(s);
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.SOTTOLINEATO);
                }
                return string.Empty;
            }
            if (s == StringLookup.bp(-875369492))
            {
                // The delete token resets the phrase state and discards any command being built,
                // along with accumulated.
                atPhraseStart = true;
                // When bCancellazioneStar is set the delete event is sent whatever is queued.
                if (bCancellazioneStar)
                {
                    EndOutput();
                    if (listener != null)
                    {
                        listener.callbackEventoSpeciale(tipoEventoSpeciale.CANCELLA_PAROLA);
                    }
                }
                else
                {
                    // Without bCancellazioneStar, the event is sent only when pendingPhrases is
                    // non-null and empty, and EndOutput runs after it rather than before.
                    if (listener != null && pendingPhrases != null && pendingPhrases.Count <= 0)
                    {
                        listener.callbackEventoSpeciale(tipoEventoSpeciale.CANCELLA_PAROLA);
                    }
                    EndOutput();
                }
                atPhraseStart = true;
                pendingCommand = string.Empty;
                accumulated = string.Empty;
                return string.Empty;
            }
            if (s.IndexOf(StringLookup.bp(-875369810)) >= 0)
            {
                // Text before and after the marker is emitted separately around the A_CAPO event;
                // Right gets s.Length - 7 - breakIndex, for example 8 for a 20-character s whose
                // marker starts at 5.
                int breakIndex = s.IndexOf(StringLookup.bp(-875369810));
                string before = s.Substring(0, breakIndex);
                string after = Right(s, s.Length - 7 - breakIndex);
                Emit(before);
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.A_CAPO);
                }
                // The nested Emit's UpdateFlags can clear atPhraseStart, so it is set again before
                // and after emitting the second part.
                atPhraseStart = true;
                Emit(after);
                atPhraseStart = true;
                return string.Empty;
            }
            if (s.StartsWith(StringLookup.bp(-875369774)))
            {
                // Only a leading occurrence raises ELIMINA_SPAZIO, and Replace then removes every
                // occurrence; an occurrence not at the start is left in place and later stripped
                // by Emit without the event.
                s = s.Replace(StringLookup.bp(-875369774), string.Empty);
                if (listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.ELIMINA_SPAZIO);
                }
            }
            s = s.Replace(StringLookup.bp(-875368884), string.Empty);
            // isUpperCase persists across tokens; if both markers appear, the second check runs
            // last and leaves it off.
            if (s.IndexOf(StringLookup.bp(-875321810)) >= 0)
            {
                s = s.Replace(StringLookup.bp(-875321810), string.Empty);
                isUpperCase = true;
            }
            if (s.IndexOf(StringLookup.bp(-875334899)) >= 0)
            {
                s = s.Replace(StringLookup.bp(-875334899), string.Empty);
                isUpperCase = false;
            }
            // When unarmed, a token containing the bp(-875368845) value only arms
            // capitalizeNextWord and is not itself capitalized; the next non-empty token then gets
            // its first character uppercased.
            if (!capitalizeNextWord)
            {
                if (s.IndexOf(StringLookup.bp(-875368845)) >= 0)
                {
                    s = s.Replace(StringLookup.bp(-875368549), string.Empty);
                    capitalizeNextWord = true;
                }
                else
                {
                    capitalizeNextWord = false;
                }
            }
            else
            {
                int capIndex = s.IndexOf(StringLookup.bp(-875368549));
                s = s.Replace(StringLookup.bp(-875368549), string.Empty);
                // With the marker present, the first character of the whole token is uppercased
                // rather than the one at capIndex, and only a non-blank remainder disarms the
                // flag, so a token that was just the marker keeps it armed.
                if (capIndex >= 0)
                {
                    if (Right(s, s.Length - capIndex).Length > 0)
                    {
                        if (s.Trim() != string.Empty)
                        {
                            s = s.Substring(0, 1).ToUpper() + Right(s, s.Length - 1);
                            capitalizeNextWord = false;
                        }
                    }
                }
                else if (s != string.Empty)
                {
                    // For a token carrying the command marker, the letter 19 characters past that
                    // marker is uppercased and also written over the character 8 past the
                    // bp(-875369528) value, the offset CommitPending reads afterMarker from.
                    if (s.IndexOf(StringLookup.bp(-875368575)) >= 0)
                    {
                        int letterIndex = s.IndexOf(StringLookup.bp(-875368575)) + 19;
                        string letter = s.Substring(letterIndex, 1);
                        letter = letter.ToUpper();
                        s = s.Substring(0, letterIndex) + letter + s.Substring(letterIndex + 1);
                        int copyIndex = s.IndexOf(StringLookup.bp(-875369528)) + 8;
                        s = s.Substring(0, copyIndex) + letter + s.Substring(copyIndex + 1);
                    }
                    else
                    {
                        s = s.Substring(0, 1).ToUpper() + Right(s, s.Length - 1);
                    }
                    capitalizeNextWord = false;
                }
            }
            // The whole token, minus the marker, becomes pendingCommand and nothing is sent now;
            // later output collects in accumulated until ProcessInput calls CommitPending. This
            // runs after the capitalization step, which needs the marker still in s.
            if (s.IndexOf(StringLookup.bp(-875368575)) >= 0)
            {
                s = s.Replace(StringLookup.bp(-875368575), string.Empty);
                pendingCommand = s;
                atPhraseStart = true;
                s = string.Empty;
            }
            // UpdateFlags sees the text before uppercasing and, for a command token, the emptied
            // string.
            UpdateFlags(s);
            if (isUpperCase)
            {
                s = s.ToUpper();
            }
            return s;
        }

        /// <summary>
        /// Records how the token ends for the following emits. A non-empty token ending in none of
        /// the listed values clears atPhraseStart; listed endings set it only when the ending is
        /// the bp(-875308871) value or the token is the lone bp(-875366922) character, and
        /// otherwise leave it unchanged.
        /// </summary>
        private void UpdateFlags(string s)
        {
            if (s.EndsWith(StringLookup.bp(-875308871)) || s.EndsWith(StringLookup.bp(-875366922)) || s.EndsWith(StringLookup.bp(-875366930)) || s.EndsWith(StringLookup.bp(-875366938)) || s.EndsWith(StringLookup.bp(-875367138)) || s.EndsWith(StringLookup.bp(-875318653)) || s.EndsWith(StringLookup.bp(-875367146)) || s.EndsWith(StringLookup.bp(-875367154)) || s.EndsWith(StringLookup.bp(-875367226)) || s.EndsWith(StringLookup.bp(-875367162)) || s.EndsWith(StringLookup.bp(-875367106)) || s.EndsWith(StringLookup.bp(-875367114)) || s.EndsWith(StringLookup.bp(-875367122)) || s.EndsWith(StringLookup.bp(-875367130)) || s.EndsWith(StringLookup.bp(-875367074)) || s.EndsWith(StringLookup.bp(-875367082)) || s.EndsWith(StringLookup.bp(-875367090)) || s.EndsWith(StringLookup.bp(-875356396)) || s.EndsWith(StringLookup.bp(-875310500)) || s.EndsWith(StringLookup.bp(-875367098)) || s.EndsWith(StringLookup.bp(-875367042)) || s.EndsWith(StringLookup.bp(-875367162)) || s.EndsWith(StringLookup.bp(-875330307)) || s.EndsWith(StringLookup.bp(-875358164)) || s.EndsWith(StringLookup.bp(-875367050)) || s.EndsWith(StringLookup.bp(-875367058)) || s.EndsWith(StringLookup.bp(-875367066)) || s.EndsWith(StringLookup.bp(-875369826)) || s.EndsWith(StringLookup.bp(-875369834)) || s.EndsWith(StringLookup.bp(-875369842)) || s.EndsWith(StringLookup.bp(-875369850)) || s.EndsWith(StringLookup.bp(-875369794)) || s == string.Empty)
            {
                if (s.Length == 1 && s == StringLookup.bp(-875366922))
                {
                    isSingleMark = true;
                }
                else
                {
                    isSingleMark = false;
                }
                if (s.EndsWith(StringLookup.bp(-875308871)) || isSingleMark)
                {
                    atPhraseStart = true;
                    // After a number, a token ending this way that also contains one of these five
                    // values arms dropTrailingChar and ends the after-number spacing; without a
                    // preceding number it disarms dropTrailingChar.
                    if (s.Contains(StringLookup.bp(-875366922)) || s.Contains(StringLookup.bp(-875366930)) || s.Contains(StringLookup.bp(-875369794)) || s.Contains(StringLookup.bp(-875367138)) || s.Contains(StringLookup.bp(-875367162)))
                    {
                        if (afterNumber)
                        {
                            dropTrailingChar = true;
                            afterNumber = false;
                            spaceBeforeNext = false;
                        }
                        else
                        {
                            dropTrailingChar = false;
                        }
                    }
                }
                // This ending also sets skipSpaceOnce, which suppresses one after-number separator
                // in Emit.
                if (s.EndsWith(StringLookup.bp(-875330307)))
                {
                    skipSpaceOnce = true;
                }
            }
            else
            {
                atPhraseStart = false;
            }
            // endsWithDigit describes only this token, while afterNumber stays set until Emit or
            // the branch above clears it; for example "12" sets both, and a following "a" finds
            // afterNumber true with endsWithDigit false.
            endsWithDigit = false;
            if (!string.IsNullOrWhiteSpace(s))
            {
                char[] chars = s.ToCharArray();
                if (char.IsDigit(chars[chars.Length - 1]))
                {
                    endsWithDigit = true;
                    afterNumber = true;
                }
            }
            else
            {
                endsWithDigit = false;
            }
        }

        /// <summary>
        /// Runs ProcessToken, then, when spacingEnabled, applies the flags UpdateFlags just set for
        /// this same token, then the optional ending replacements, and finally sends the text or
        /// buffers it for a pending command.
        /// </summary>
        private void Emit(string s)
        {
            string text = ProcessToken(s);
            if (spacingEnabled)
            {
                // A token equal to the bp(-875330307) value raises ELIMINA_SPAZIO unless it
                // follows a number.
                if (text == StringLookup.bp(-875330307) && !afterNumber && listener != null)
                {
                    listener.callbackEventoSpeciale(tipoEventoSpeciale.ELIMINA_SPAZIO);
                }
                // spaceBeforeNext is consumed once: the separator is prepended to this token and
                // the flag cleared.
                if (spaceBeforeNext && !afterNumber)
                {
                    text = StringLookup.bp(-875308871) + text;
                    spaceBeforeNext = false;
                }
                // dropTrailingChar was armed by UpdateFlags during this same call, so the last
                // character of the very token that armed it is removed, unless the token contains
                // the bp(-875369794) value or is the lone mark; the next token then gets a leading
                // separator.
                if (dropTrailingChar)
                {
                    dropTrailingChar = false;
                    if (!text.Contains(StringLookup.bp(-875369794)))
                    {
                        if (!isSingleMark)
                        {
                            text = text.Remove(text.Length - 1, 1);
                        }
                    }
                    spaceBeforeNext = true;
                }
                // Continuing the example, "a" after "12" goes out with the separator prefixed, and
                // afterNumber and spaceBeforeNext are cleared.
                if (afterNumber && !endsWithDigit)
                {
                    afterNumber = false;
                    spaceBeforeNext = false;
                    if (skipSpaceOnce)
                    {
                        skipSpaceOnce = false;
                    }
                    else
                    {
                        // A space-equivalent prefix separates text following a number unless
                        // skipSpaceOnce suppressed it once.
                        text = StringLookup.bp(-875308871) + text;
                    }
                }
            }
            if (applyReplacements)
            {
                // Each check replaces every occurrence in the text, not just the ending, and later
                // pairs see the result of earlier ones.
                if (text.EndsWith(StringLookup.bp(-875338510)))
                {
                    text = text.Replace(StringLookup.bp(-875338510), StringLookup.bp(-875368537));
                }
                if (text.EndsWith(StringLookup.bp(-875368483)))
                {
                    text = text.Replace(StringLookup.bp(-875368483), StringLookup.bp(-875368494));
                }
                if (text.EndsWith(StringLookup.bp(-875358111)))
                {
                    text = text.Replace(StringLookup.bp(-875358111), StringLookup.bp(-875368494));
                }
                if (text.EndsWith(StringLookup.bp(-875357847)))
                {
                    text = text.Replace(StringLookup.bp(-875357847), StringLookup.bp(-875368504));
                }
                if (text.EndsWith(StringLookup.bp(-875356543)))
                {
                    text = text.Replace(StringLookup.bp(-875356543), StringLookup.bp(-875368450));
                }
                if (text.EndsWith(StringLookup.bp(-875338730)))
                {
                    text = text.Replace(StringLookup.bp(-875338730), StringLookup.bp(-875368460));
                }
                if (text.EndsWith(StringLookup.bp(-875368470)))
                {
                    text = text.Replace(StringLookup.bp(-875368470), StringLookup.bp(-875368477));
                }
                if (text.EndsWith(StringLookup.bp(-875368679)))
                {
                    text = text.Replace(StringLookup.bp(-875368679), StringLookup.bp(-875368690));
                }
                if (text.EndsWith(StringLookup.bp(-875368700)))
                {
                    text = text.Replace(StringLookup.bp(-875368700), StringLookup.bp(-875368690));
                }
                if (text.EndsWith(StringLookup.bp(-875368643)))
                {
                    text = text.Replace(StringLookup.bp(-875368643), StringLookup.bp(-875368654));
                }
                if (text.EndsWith(StringLookup.bp(-875368664)))
                {
                    text = text.Replace(StringLookup.bp(-875368664), StringLookup.bp(-875368671));
                }
                if (text.EndsWith(StringLookup.bp(-875368617)))
                {
                    text = text.Replace(StringLookup.bp(-875368617), StringLookup.bp(-875368628));
                }
            }
            // Strips the value whose leading occurrence ProcessToken already turned into an
            // ELIMINA_SPAZIO event.
            text = text.Replace(StringLookup.bp(-875369774), string.Empty);
            if (text != string.Empty)
            {
                // While a command is pending, text is appended to accumulated for CommitPending
                // instead of reaching the listener.
                if (pendingCommand == string.Empty)
                {
                    if (listener != null)
                    {
                        listener.callbackStringa(text);
                    }
                }
                else
                {
                    accumulated += text;
                }
            }
            // EndOutput runs after every emit, including empty ones.
            EndOutput();
        }
    }
}
