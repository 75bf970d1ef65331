/*
 * Keeps a static registry of custom drawing annotations keyed by annotation Guid, each wrapped in
 * a container that tracks an edit state and a list of string ids. ResetAndInitialise must run
 * first: it builds a fresh dictionary and loads the given annotations as Unchanged, and until then
 * every method that calls ValidateAnnotationManager returns RequiresInitialisation or an empty or
 * false result. Add inserts entries, and the Update and Mark methods change them in place; no
 * method deletes a single entry, so removal is only a state. Queries then filter by state,
 * treating New, Unchanged and Updated as active, while the Has methods read the dictionary without
 * validation.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Field.Models.Drawings;
using Field.Mobile.Common.Extensions;

namespace Field.Mobile.Common.Helpers.CustomAnnotations
{
    public static class AnnotationManager
    {
        /// <summary>
        /// True only after ResetAndInitialise completes; Reset sets it back to false.
        /// </summary>
        public static bool IsInitialised { get; private set; }
        /// <summary>
        /// Set during the load loop in ResetAndInitialise so that the Add calls it makes pass
        /// ValidateAnnotationManager before IsInitialised is true.
        /// </summary>
        private static bool _initialising;
        /// <summary>
        /// Null until the first ResetAndInitialise and again after Reset; each ResetAndInitialise
        /// swaps in a new instance rather than clearing the old one.
        /// </summary>
        private static ConcurrentDictionary<Guid, AnnotationContainer> CustomAnnotations;

        /// <summary>
        /// Always returns InitialisationSuccess: a null collection is treated as empty, and any
        /// item that Add rejects or that throws is skipped. For example, three annotations where
        /// two share an id load two Unchanged entries, and the duplicate is dropped through its
        /// ignored RecordAlreadyExists result.
        /// </summary>
        public static AnnotationManagerResult ResetAndInitialise(IEnumerable<CustomAnnotation> initialAnnotations)
        {
            if (initialAnnotations == null)
            {
                Console.WriteLine("[AnnotationManager] - Initial annotations collection cannot be null, setting to empty collection.");
                initialAnnotations = Enumerable.Empty<CustomAnnotation>();
            }

            IsInitialised = false;
            _initialising = true;
            // A fresh dictionary replaces any earlier one, discarding every prior entry and its
            // state.
            CustomAnnotations = new ConcurrentDictionary<Guid, AnnotationContainer>();

            foreach (var customAnnotation in initialAnnotations)
            {
                try
                {
                    // isNew false stores loaded annotations as Unchanged, so they are not reported
                    // as New.
                    Add(customAnnotation, false);
                }
                catch(Exception ex)
                {
                    Debug.WriteLine("[EXCEPTION - AnnotationManager.ResetAndInitialise] - Failed to add annotation to dictionary.");
                    Debug.WriteLine(ex.Message);
                }
            }

            _initialising = false;
            IsInitialised = true;
            
            return AnnotationManagerResult.InitialisationSuccess;
        }

        /// <summary>
        /// Unlike ResetAndInitialise, leaves no dictionary behind, so validated methods return
        /// RequiresInitialisation until ResetAndInitialise runs again.
        /// </summary>
        public static void Reset()
        {
            CustomAnnotations?.Clear();
            CustomAnnotations = null;
            _initialising = false;
            IsInitialised = false;
        }

        /// <summary>
        /// Passes while initialised or mid-initialisation; otherwise logs the caller name and
        /// fails. Callers pass nameof explicitly, so the CallerMemberName default is not relied on.
        /// </summary>
        private static bool ValidateAnnotationManager([CallerMemberName] string caller = null)
        {
            if (!IsInitialised && !_initialising)
            {
                Debug.WriteLine($"AnnotationManager must be initialised before calling {caller ?? "this method"}.");
                return false;
            }

            return true;
        }

        public static (AnnotationManagerResult, AnnotationState) CheckAnnotationState(Guid customAnnotationId)
        {
            if (!ValidateAnnotationManager(nameof(CheckAnnotationState)))
            {
                return (AnnotationManagerResult.RequiresInitialisation, AnnotationState.None);
            }
            
            // Guid.Empty is rejected as an id before any lookup.
            if (customAnnotationId == Guid.Empty)
            {
                return (AnnotationManagerResult.InvalidAnnotation, AnnotationState.None);
            }

            if (CustomAnnotations.ContainsKey(customAnnotationId))
            {
                return (AnnotationManagerResult.Success, CustomAnnotations[customAnnotationId].State);
            }

            return (AnnotationManagerResult.RecordDoesNotExist, AnnotationState.None);
        }

        /// <summary>
        /// isNew chooses the stored state: true gives New, false gives Unchanged.
        /// </summary>
        public static AnnotationManagerResult Add(CustomAnnotation annotation, bool isNew = true)
        {
            if (!ValidateAnnotationManager(nameof(Add)))
            {
                return AnnotationManagerResult.RequiresInitialisation;
            }

            if (annotation == null || !annotation.AnnotationId.HasValue)
            {
                return AnnotationManagerResult.InvalidAnnotation;
            }

            // An existing id is left untouched whatever its state, so re-adding a Removed
            // annotation returns RecordAlreadyExists; Update or UpdateWithState are the ways to
            // change it.
            if (CustomAnnotations.ContainsKey(annotation.AnnotationId.Value))
            {
                return AnnotationManagerResult.RecordAlreadyExists;
            }

            var state = isNew ? AnnotationState.New : AnnotationState.Unchanged;
            // TryAdd can still return false if another thread adds the same id between the
            // ContainsKey check and here, which yields Failed.
            if (CustomAnnotations.TryAdd(annotation.AnnotationId.Value, new AnnotationContainer(annotation, state)))
            {
                return AnnotationManagerResult.AddedRecord;
            }
            
            return AnnotationManagerResult.Failed;
        }

        /// <summary>
        /// Replaces the stored annotation, marks it Updated and recomputes its id list with
        /// GetUniqueIdList, so later id queries reflect the new annotation. It works from any
        /// current state, so a Removed or Unlinked entry becomes active again.
        /// </summary>
        public static AnnotationManagerResult Update(CustomAnnotation annotation)
        {
            if (!ValidateAnnotationManager(nameof(Update)))
            {
                return AnnotationManagerResult.RequiresInitialisation;
            }
            
            if (annotation == null || !annotation.AnnotationId.HasValue)
            {
                return AnnotationManagerResult.InvalidAnnotation;
            }

            var key = annotation.AnnotationId.Value;
            if (!CustomAnnotations.ContainsKey(key))
            {
                return AnnotationManagerResult.RecordDoesNotExist;
            }

            CustomAnnotations[key].CustomAnnotation = annotation;
            CustomAnnotations[key].State = AnnotationState.Updated;
            CustomAnnotations[key].AnnotationIds = annotation.GetUniqueIdList();

            return AnnotationManagerResult.UpdatedRecord;
        }

        /// <summary>
        /// Replaces the annotation and sets the given state, but unlike Update it keeps the
        /// previously stored AnnotationIds.
        /// </summary>
        public static AnnotationManagerResult UpdateWithState(CustomAnnotation annotation, AnnotationState state)
        {
            if (!ValidateAnnotationManager(nameof(UpdateWithState)))
            {
                return AnnotationManagerResult.RequiresInitialisation;
            }

            if (annotation == null || !annotation.AnnotationId.HasValue)
            {
                return AnnotationManagerResult.InvalidAnnotation;
            }

            var key = annotation.AnnotationId.Value;
            if (!CustomAnnotations.ContainsKey(key))
            {
                return AnnotationManagerResult.RecordDoesNotExist;
            }

            CustomAnnotations[key].CustomAnnotation = annotation;
            CustomAnnotations[key].State = state;

            return AnnotationManagerResult.UpdatedRecord;
        }

        /// <summary>
        /// Stores the passed annotation and marks it Removed; the entry stays in the dictionary and
        /// still answers HasAnnotation and GetCustomAnnotation.
        /// </summary>
        public static AnnotationManagerResult MarkRemoved(CustomAnnotation annotation)
        {
            if(!ValidateAnnotationManager(nameof(MarkRemoved)))
            {
                return AnnotationManagerResult.RequiresInitialisation;
            }

            if (annotation == null || !annotation.AnnotationId.HasValue)
            {
                return AnnotationManagerResult.InvalidAnnotation;
            }

            var key = annotation.AnnotationId.Value;
            if (!CustomAnnotations.ContainsKey(key))
            {
                return AnnotationManagerResult.RecordDoesNotExist;
            }

            CustomAnnotations[key].CustomAnnotation = annotation;
            CustomAnnotations[key].State = AnnotationState.Removed;

            return AnnotationManagerResult.MarkedRecordAsDeleted;
        }

        /// <summary>
        /// Only an active entry can be marked: an unknown or unparseable id, or one already Removed
        /// or Unlinked, returns InvalidAnnotation because HasActiveAnnotation is checked first. The
        /// stored annotation is kept unchanged.
        /// </summary>
        public static AnnotationManagerResult MarkRemoved(string annotationId)
        {
            if (!ValidateAnnotationManager(nameof(MarkRemoved)))
            {
                return AnnotationManagerResult.RequiresInitialisation;
            }

            if (string.IsNullOrWhiteSpace(annotationId) || !HasActiveAnnotation(annotationId))
            {
                return AnnotationManagerResult.InvalidAnnotation;
            }

            if (Guid.TryParse(annotationId, out var key) && CustomAnnotations.ContainsKey(key))
            {
                CustomAnnotations[key].State = AnnotationState.Removed;
                return AnnotationManagerResult.MarkedRecordAsDeleted;
            }

            return AnnotationManagerResult.RecordDoesNotExist;
        }

        /// <summary>
        /// Sets Unlinked from any current state, Removed included, and keeps the stored annotation
        /// and ids.
        /// </summary>
        public static AnnotationManagerResult MarkUnlinked(string uniqueId)
        {
            if (!ValidateAnnotationManager(nameof(MarkUnlinked)))
            {
                return AnnotationManagerResult.RequiresInitialisation;
            }

            if (string.IsNullOrWhiteSpace(uniqueId) || !Guid.TryParse(uniqueId, out var annotationId))
            {
                return AnnotationManagerResult.InvalidAnnotation;
            }

            if (!CustomAnnotations.ContainsKey(annotationId))
            {
                return AnnotationManagerResult.RecordDoesNotExist;
            }

            CustomAnnotations[annotationId].State = AnnotationState.Unlinked;

            return AnnotationManagerResult.MarkedRecordAsUnlinked;
        }

        /// <summary>
        /// Like the string overload, but also replaces the stored annotation with the one passed.
        /// </summary>
        public static AnnotationManagerResult MarkUnlinked(CustomAnnotation annotation)
        {
            if (!ValidateAnnotationManager(nameof(MarkUnlinked)))
            {
                return AnnotationManagerResult.RequiresInitialisation;
            }
            
            if (annotation == null || !annotation.AnnotationId.HasValue)
            {
                return AnnotationManagerResult.InvalidAnnotation;
            }

            var key = annotation.AnnotationId.Value;
            if (!CustomAnnotations.ContainsKey(key))
            {
                return AnnotationManagerResult.RecordDoesNotExist;
            }

            CustomAnnotations[key].CustomAnnotation = annotation;
            CustomAnnotations[key].State = AnnotationState.Unlinked;

            return AnnotationManagerResult.MarkedRecordAsUnlinked;
        }
        
        /// <summary>
        /// Parses the string and defers to the Guid overload; text that is not a Guid returns
        /// InvalidAnnotation.
        /// </summary>
        public static (AnnotationManagerResult, CustomAnnotation) GetCustomAnnotation(string uniqueId)
        {
            if (!ValidateAnnotationManager(nameof(GetCustomAnnotation)))
            {
                return (AnnotationManagerResult.RequiresInitialisation, null);
            }
            
            if (string.IsNullOrWhiteSpace(uniqueId) || !Guid.TryParse(uniqueId, out var annotationId))
            {
                return (AnnotationManagerResult.InvalidAnnotation, null);
            }

            return GetCustomAnnotation(annotationId);
        }

        /// <summary>
        /// Returns the annotation whatever its state, Removed included. A missing id yields Failed
        /// rather than RecordDoesNotExist.
        /// </summary>
        public static (AnnotationManagerResult, CustomAnnotation) GetCustomAnnotation(Guid uniqueId)
        {
            if (!ValidateAnnotationManager(nameof(GetCustomAnnotation)))
            {
                return (AnnotationManagerResult.RequiresInitialisation, null);
            }

            if (uniqueId == Guid.Empty)
            {
                return (AnnotationManagerResult.InvalidAnnotation, null);
            }

            if (CustomAnnotations.TryGetValue(uniqueId, out var container))
            {
                return (AnnotationManagerResult.Success, container.CustomAnnotation);
            }

            return (AnnotationManagerResult.Failed, null);
        }

        /// <summary>
        /// Skips ValidateAnnotationManager and reads CustomAnnotations directly. Active means New,
        /// Unchanged or Updated.
        /// </summary>
        public static bool HasActiveAnnotation(string uniqueId)
        {
            if (string.IsNullOrWhiteSpace(uniqueId) || !Guid.TryParse(uniqueId, out var annotationId))
            {
                return false;
            }

            if (CustomAnnotations.ContainsKey(annotationId))
            {
                var state = CustomAnnotations[annotationId].State;
                return state == AnnotationState.New || state == AnnotationState.Unchanged || state == AnnotationState.Updated;
            }

            return false;
        }

        /// <summary>
        /// Counts an entry in any state, including Removed and Unlinked.
        /// </summary>
        public static bool HasAnnotation(string uniqueId)
        {
            if (string.IsNullOrWhiteSpace(uniqueId) || !Guid.TryParse(uniqueId, out var annotationId))
            {
                return false;
            }

            return CustomAnnotations.ContainsKey(annotationId);
        }

        public static bool HasAnnotation(Guid uniqueId)
        {
            if (uniqueId == Guid.Empty)
            {
                return false;
            }
            
            return CustomAnnotations.ContainsKey(uniqueId);
        }

        /// <summary>
        /// Returns a lazy query over the live dictionary covering every state. It is evaluated when
        /// the caller enumerates it, so later changes show up, and ConcurrentDictionary allows that
        /// enumeration while other calls write to it.
        /// </summary>
        public static IEnumerable<CustomAnnotation> GetAllCustomAnnotations()
        {
            if (!ValidateAnnotationManager(nameof(GetAllCustomAnnotations)))
            {
                return Enumerable.Empty<CustomAnnotation>();
            }

            if (!CustomAnnotations.Any())
            {
                return Enumerable.Empty<CustomAnnotation>();
            }

            return CustomAnnotations.Select(x => x.Value.CustomAnnotation);
        }

        /// <summary>
        /// Matches one exact state; for example, passing Removed returns only entries marked by
        /// MarkRemoved, not Unlinked ones.
        /// </summary>
        public static IEnumerable<CustomAnnotation> GetCustomAnnotations(AnnotationState includeState)
        {
            if (!ValidateAnnotationManager(nameof(GetCustomAnnotations)))
            {
                return Enumerable.Empty<CustomAnnotation>();
            }

            if (!CustomAnnotations.Any())
            {
                return Enumerable.Empty<CustomAnnotation>();
            }

            return CustomAnnotations.Where(x => x.Value.State == includeState).Select(x => x.Value.CustomAnnotation);
        }

        /// <summary>
        /// includeStates is scanned once per entry during lazy enumeration, so an empty set yields
        /// nothing.
        /// </summary>
        public static IEnumerable<CustomAnnotation> GetCustomAnnotations(IEnumerable<AnnotationState> includeStates)
        {
            if (!ValidateAnnotationManager(nameof(GetCustomAnnotations)))
            {
                return Enumerable.Empty<CustomAnnotation>();
            }

            if (!CustomAnnotations.Any())
            {
                return Enumerable.Empty<CustomAnnotation>();
            }

            return CustomAnnotations
                .Where(x => includeStates.Any(y => y == x.Value.State))
                .Select(x => x.Value.CustomAnnotation);
        }

        /// <summary>
        /// True when at least one entry is New, Unchanged or Updated; Removed and Unlinked entries
        /// alone give false.
        /// </summary>
        public static bool AnyActive()
        {
            if (!ValidateAnnotationManager(nameof(AnyActive)))
            {
                return false;
            }

            return CustomAnnotations.Any(x => x.Value.State == AnnotationState.New ||
                                              x.Value.State == AnnotationState.Unchanged ||
                                              x.Value.State == AnnotationState.Updated);
        }

        public static bool Any()
        {
            if (!ValidateAnnotationManager(nameof(Any)))
            {
                return false;
            }

            return CustomAnnotations.Any();
        }

        /// <summary>
        /// Flattens the id lists of each active entry in dictionary order; for example, active
        /// entries with ids [a, b] and [c] give a, b, c. Duplicates across entries are kept.
        /// </summary>
        public static (AnnotationManagerResult, IEnumerable<string>) GetIdsForActiveAnnotations()
        {
            if (!ValidateAnnotationManager(nameof(GetIdsForActiveAnnotations)))
            {
                return (AnnotationManagerResult.RequiresInitialisation, null);
            }
            
            var activeIdList = CustomAnnotations.Where(x => x.Value.State == AnnotationState.New ||
                                                            x.Value.State == AnnotationState.Unchanged ||
                                                            x.Value.State == AnnotationState.Updated)
                                                            .SelectMany(x => x.Value.AnnotationIds);

            // Any runs the lazy query once here, and the caller's enumeration runs it again
            // against the dictionary as it is then.
            if (!activeIdList.Any())
            {
                return (AnnotationManagerResult.RecordDoesNotExist, Enumerable.Empty<string>());
            }

            return (AnnotationManagerResult.Success, activeIdList);
        }

        /// <summary>
        /// String form of the Guid overload; an unparseable id returns InvalidAnnotation with a
        /// null list.
        /// </summary>
        public static (AnnotationManagerResult, IEnumerable<string>) GetIdsForCustomAnnotation(string uniqueId)
        {
            if (!ValidateAnnotationManager(nameof(GetIdsForCustomAnnotation)))
            {
                return (AnnotationManagerResult.RequiresInitialisation, null);
            }
            
            if (string.IsNullOrWhiteSpace(uniqueId) || !Guid.TryParse(uniqueId, out var annotationId))
            {
                return (AnnotationManagerResult.InvalidAnnotation, null);
            }

            return GetIdsForCustomAnnotation(annotationId);
        }

        /// <summary>
        /// Returns the stored id list regardless of state; a missing id gives RecordDoesNotExist
        /// with null, not an empty list.
        /// </summary>
        public static (AnnotationManagerResult, IEnumerable<string>) GetIdsForCustomAnnotation(Guid uniqueId)
        {
            if (!ValidateAnnotationManager(nameof(GetIdsForCustomAnnotation)))
            {
                return (AnnotationManagerResult.RequiresInitialisation, null);
            }

            if (uniqueId == Guid.Empty)
            {
                return (AnnotationManagerResult.InvalidAnnotation, null);
            }

            if (CustomAnnotations.ContainsKey(uniqueId))
            {
                return (AnnotationManagerResult.Success, CustomAnnotations[uniqueId].AnnotationIds);
            }

            return (AnnotationManagerResult.RecordDoesNotExist, null);
        }

        /// <summary>
        /// Carries only a message through to InvalidOperationException.
        /// </summary>
        internal class NotInitialisedException : InvalidOperationException
        {
            public NotInitialisedException(string message) : base(message)
            {
            }
        }
    }
}
