/*
 * Holds view-model classes for qualifications and their registrations, plus a shared lookup that
 * maps fixed Guids to label strings and is filled on first read. The data classes carry
 * DataAnnotations metadata that display and edit code can read for labels and date formats.
 * Several classes turn their child lists into one multi-line text on each read, and nothing is
 * cached. Those getters call ForEach on the lists directly, so they rely on the constructors
 * having created the lists. IxratraQualificationRegistration builds its offered qualification,
 * entry requirement list and prerequisites holder when constructed, so a fresh instance can be
 * summarised at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Governance.ViewModel.Ixratra
{
    /// <summary>
    /// Gives one process-wide Guid-to-label table, built once and shared by every caller through
    /// Levels.
    /// </summary>
    internal static class LevelHelper
    {
        /// <summary>
        /// Serves both as the table and as the lock object for every check and fill. Readonly keeps
        /// the reference fixed, which a lock object needs, but the contents can still change.
        /// </summary>
        static readonly Dictionary<Guid, string> _levels = new Dictionary<Guid, string>();

        /// <summary>
        /// Adds each key once. If a second caller runs this while the dictionary already holds
        /// these keys, Add throws ArgumentException for the duplicate Guid, so Levels calls it
        /// only while it holds the lock and the dictionary is empty.
        /// </summary>
        static void PopulateLevels()
        {
            // Levels already holds this lock when it calls here. Monitor locks are reentrant, so
            // the same thread takes it again without blocking. A caller that reaches this method
            // some other way still gets the lock.
            lock (_levels)
            {
                _levels.Add(new Guid("B10FED1A-A04F-DE11-807C-0003FFB27932"), "Entry 2");
                _levels.Add(new Guid("D070D925-A04F-DE11-807C-0003FFB27932"), "Entry 3");
                _levels.Add(new Guid("6D4D17FF-0949-DD11-AA3D-0003FFE8291E"), "Entry 1");
                _levels.Add(new Guid("6E4D17FF-0949-DD11-AA3D-0003FFE8291E"), "1");
                _levels.Add(new Guid("2FEA6708-0A49-DD11-AA3D-0003FFE8291E"), "2");
                _levels.Add(new Guid("30EA6708-0A49-DD11-AA3D-0003FFE8291E"), "3");
                _levels.Add(new Guid("31EA6708-0A49-DD11-AA3D-0003FFE8291E"), "4");
                _levels.Add(new Guid("32EA6708-0A49-DD11-AA3D-0003FFE8291E"), "5");
                _levels.Add(new Guid("33EA6708-0A49-DD11-AA3D-0003FFE8291E"), "6");
                _levels.Add(new Guid("5D8DB30E-0A49-DD11-AA3D-0003FFE8291E"), "7");
                _levels.Add(new Guid("5E8DB30E-0A49-DD11-AA3D-0003FFE8291E"), "8");
                _levels.Add(new Guid("D8F72403-5ED1-4991-8CA0-C671723566AF"), "None");
            }
        }

        /// <summary>
        /// Each read takes the lock, so every caller pays a short lock even after the table is
        /// full.
        /// </summary>
        public static Dictionary<Guid, string> Levels
        {
            get
            {
                // _levels is readonly and set at declaration, so the null part of this test is
                // always true. The fill runs only while the dictionary is empty, and the test
                // runs under the same lock as the fill, so a second reader waits for the first
                // fill instead of repeating it or seeing it half done.
                lock (_levels)
                {
                    // Count > 0 is the only sign that the fill has run. If a caller clears the
                    // returned dictionary, the next read fills it again. If a caller removes only
                    // some entries, no refill happens, and the missing keys stay missing.
                    if (!(_levels != null && _levels.Count > 0))
                        PopulateLevels();
                }

                // Returns the shared mutable dictionary itself, so callers can add or remove
                // entries that every later reader will see.
                return _levels;
            }
        }
    }

    /// <summary>
    /// DisplayColumn names the property that display code shows when this type appears as a
    /// reference in another table.
    /// </summary>
    [DisplayColumn("QualificationEntryRequirementId")]
    public class IxratraQualificationEntryRequirement
    {
        #region Properties

        /// <summary>
        /// ApplyFormatInEditMode makes editors use the same day/month/year plus time pattern as
        /// read-only views.
        /// </summary>
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy HH:mm:ss}", ApplyFormatInEditMode = true)]
        public System.DateTime? Created { get; set; }
        public System.Guid EntryRequirementId { get; set; }
        [Display(Name = "Requirement")]
        public string EntryRequirementName { get; set; }
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy HH:mm:ss}", ApplyFormatInEditMode = true)]
        public System.DateTime? Modified { get; set; }
        [Display(Name = "Modified User")]
        public string ModifiedUser { get; set; }
        [Display(Name = "Qualification Entry Requirement")]
        public System.Guid? QualificationEntryRequirementId { get; set; }
        [Display(Name = "Qualification")]
        public Guid QualificationId { get; set; }
        /// <summary>
        /// QualificationId holds the key, and Qualification holds the loaded object. Both share one
        /// label, and neither is kept in step with the other here.
        /// </summary>
        [Display(Name = "Qualification")]
        public IxratraQualification Qualification { get; set; }

        #endregion
    }

    /// <summary>
    /// Every field is nullable, so a grade row can leave out any value, including the bounds and
    /// the fail flag, without a default standing in for it.
    /// </summary>
    public class IxratraQualificationGrade
    {
        public DateTime? Created { get; set; }
        public bool? Fail { get; set; }
        public Guid? GradeId { get; set; }
        public int? MaxValue { get; set; }
        public int? MinValue { get; set; }
        public DateTime? Modified { get; set; }
        public string ModifiedUser { get; set; }
        public Guid? QualificationGradeId { get; set; }
        public Guid? QualificationId { get; set; }

        public IxratraGrade Grade { get; set; }
    }

    /// <summary>
    /// Links one qualification to one qualification it requires. It stores both codes and titles
    /// next to their ids, so a summary line can be built without a further lookup.
    /// </summary>
    public class IxratraQualificationPrerequisiteQualification
    {
        [Display(Name = "Qualification Pre-requisite")]
        public System.Guid QualificationPrerequisiteQualificationId { get; set; }

        #region Applies To Qualification

        [Display(Name = "Applies To Qualification")]
        public System.Guid QualificationId { get; set; }
        [Display(Name = "Applies To Qualification Code")]
        public string QualificationCode { get; set; }
        [Display(Name = "Applies To Qualification")]
        public string QualificationTitle { get; set; }

        #endregion

        #region Pre-requisite Qualification

        /// <summary>
        /// QualificationPrerequisiteQualificationsList reads this item's code and title to build
        /// its line.
        /// </summary>
        [Display(Name = "Pre-requisite Qualification")]
        public System.Guid PrerequisiteQualificationId { get; set; }
        [Display(Name = "Pre-requisite Qualification Code")]
        public string PrerequisiteQualificationCode { get; set; }
        [Display(Name = "Pre-requisite Qualification")]
        public string PrerequisiteQualificationTitle { get; set; }

        #endregion
    }

    /// <summary>
    /// Groups every prerequisite for one qualification, both qualifications and units, and can
    /// render each list as text.
    /// </summary>
    public class IxratraQualificationPrerequisites
    {
        /// <summary>
        /// Both lists start empty, so the List getters can call ForEach without a null check. If a
        /// setter later assigns null, the matching getter throws NullReferenceException.
        /// </summary>
        public IxratraQualificationPrerequisites()
        {
            QualificationPrerequisiteQualifications = new List<IxratraQualificationPrerequisiteQualification>();
            QualificationPrerequisiteUnits = new List<IxratraQualificationPrerequisiteUnit>();
        }

        #region Properties

        [Display(Name = "Applies To Qualification")]
        public System.Guid QualificationId { get; set; }
        [Display(Name = "Applies To Qualification Code")]
        public string QualificationCode { get; set; }
        [Display(Name = "Applies To Qualification")]
        public string QualificationTitle { get; set; }

        [Display(Name = "Prerequisite Qualifications")]
        public List<IxratraQualificationPrerequisiteQualification> QualificationPrerequisiteQualifications { get; set; }
        /// <summary>
        /// Rebuilt on every read from the current list, so changes to the list show up at once.
        /// </summary>
        public string QualificationPrerequisiteQualificationsList
        {
            get
            {
                string qualificationPrerequisiteQualifications = string.Empty;
                // Each item adds "code: title" and a CRLF. Concatenation treats a null code or
                // title as empty, so such an item still adds ": " and the line break.
                QualificationPrerequisiteQualifications.ForEach(qpq => { qualificationPrerequisiteQualifications += qpq.PrerequisiteQualificationCode + ": " + qpq.PrerequisiteQualificationTitle + "\r\n"; });
                // A non-empty list always leaves exactly one trailing CRLF, and an empty one
                // leaves none. Trimming two characters therefore joins the lines without a final
                // break. Two items, A1/Alpha and B2/Beta, give "A1: Alpha\r\nB2: Beta", and an
                // empty list gives an empty string.
                if (qualificationPrerequisiteQualifications.EndsWith("\r\n"))
                    qualificationPrerequisiteQualifications = qualificationPrerequisiteQualifications.Substring(0, qualificationPrerequisiteQualifications.Length - 2);

                return qualificationPrerequisiteQualifications;
            }
        }

        [Display(Name = "Prerequisite Units")]
        public List<IxratraQualificationPrerequisiteUnit> QualificationPrerequisiteUnits { get; set; }
        /// <summary>
        /// Works the same way as QualificationPrerequisiteQualificationsList, but reads each unit's
        /// PrerequisiteUnitCode and PrerequisiteUnitTitle.
        /// </summary>
        public string QualificationPrerequisiteUnitsList
        {
            get
            {
                string qualificationPrerequisiteUnits = string.Empty;
                QualificationPrerequisiteUnits.ForEach(qpu => { qualificationPrerequisiteUnits += qpu.PrerequisiteUnitCode + ": " + qpu.PrerequisiteUnitTitle + "\r\n"; });
                if (qualificationPrerequisiteUnits.EndsWith("\r\n"))
                    qualificationPrerequisiteUnits = qualificationPrerequisiteUnits.Substring(0, qualificationPrerequisiteUnits.Length - 2);

                return qualificationPrerequisiteUnits;
            }
        }

        #endregion
    }

    /// <summary>
    /// The unit counterpart of IxratraQualificationPrerequisiteQualification. Its code and title
    /// feed QualificationPrerequisiteUnitsList.
    /// </summary>
    public class IxratraQualificationPrerequisiteUnit
    {
        [Display(Name = "Qualification Pre-requisite")]
        public System.Guid QualificationPrerequisiteUnitId { get; set; }

        #region Applies To Qualification

        [Display(Name = "Applies To Qualification")]
        public System.Guid QualificationId { get; set; }
        [Display(Name = "Applies To Qualification Code")]
        public string QualificationCode { get; set; }
        [Display(Name = "Applies To Qualification")]
        public string QualificationTitle { get; set; }

        #endregion

        #region Pre-requisite Unit

        [Display(Name = "Pre-requisite Unit")]
        public System.Guid PrerequisiteUnitId { get; set; }
        [Display(Name = "Pre-requisite Unit Code")]
        public string PrerequisiteUnitCode { get; set; }
        [Display(Name = "Pre-requisite Unit")]
        public string PrerequisiteUnitTitle { get; set; }

        #endregion
    }

    /// <summary>
    /// Carries the inputs for creating a registration. The non-nullable Guids and the date always
    /// hold a value, so only the fields typed as nullable can be left out.
    /// </summary>
    public class IxratraQualificationRegistrationCreateRequest
    {
        public System.Guid? RequestId { get; set; }

        public System.Guid LearnerId { get; set; }
        public System.Guid SiteId { get; set; }
        public System.Guid QualificationId { get; set; }
        public System.Guid QualificationOfferedId { get; set; }
        public System.Guid? PathwayId { get; set; }
        public DateTime RegistrationDate { get; set; }
        public System.Guid? PathwayUnitId { get; set; }
        public string RegGroupCode { get; set; }
        public System.Guid? StudyModeId { get; set; }
    }

    /// <summary>
    /// [Serializable] lets runtime serializers write this object's fields. For that to succeed, the
    /// types of the objects it holds, such as the centre, learner, pathway and offered
    /// qualification, must be serializable too.
    /// </summary>
    [Serializable()]
    public class IxratraQualificationRegistration
    {
        /// <summary>
        /// Creates the offered qualification, the entry requirement list and the prerequisites
        /// holder, so EntryRequirementsList and the nested summary getters work on a new instance.
        /// Learner, Pathway and CreatedByCentre are left null.
        /// </summary>
        public IxratraQualificationRegistration()
        {
            QualificationOffered = new IxratraQualificationOffered();
            QualificationRegistrationQualificationEntryRequirements = new List<IxratraQualificationRegistrationQualificationEntryRequirement>();
            QualificationRegistrationPrerequisites = new IxratraQualificationRegistrationPrerequisites();
        }

        #region Properties

        [Display(Name = "Cert Due")]
        public bool? CertDue { get; set; }
        [Display(Name = "Cert Due Achieved On")]
        public DateTime? CertDueAchievedOn { get; set; }
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public System.DateTime? CertificateExpiryDate { get; set; }
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy HH:mm:ss}", ApplyFormatInEditMode = true)]
        public System.DateTime? Created { get; set; }
        public System.Guid? CreatedByCentreId { get; set; }
        [Display(Name = "Created By Centre")]
        public IxratraCentre CreatedByCentre { get; set; }
        public System.Guid? CreatedByRegistrationImportFileId { get; set; }
        [Display(Name = "Created By User")]
        public string CreatedByUser { get; set; }

        /// <summary>
        /// Only Custom1 has a display name. Display-name lookups for Custom2 to Custom10 fall back
        /// to the property names.
        /// </summary>
        [Display(Name = "Internal (Based at Venue)")]
        public string Custom1 { get; set; }
        public string Custom10 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Custom6 { get; set; }
        public string Custom7 { get; set; }
        public string Custom8 { get; set; }
        public string Custom9 { get; set; }
        [Display(Name = "Custom Expiry")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public bool? CustomExpiry { get; set; }
        [Display(Name = "DAS Registration Status")]
        public string DASRegistrationStatus { get; set; }
        [Display(Name = "DAS Registration Date")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy HH:mm:ss}", ApplyFormatInEditMode = true)]
        public System.DateTime? DASdeRegistrationDate { get; set; }
        [Display(Name = "DAS Result Recorded Date")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy HH:mm:ss}", ApplyFormatInEditMode = true)]
        public System.DateTime? DateDasResultRecorded { get; set; }
        [Display(Name = "Default Assessment Language")]
        public System.Guid? DefaultAssessmentLanguageId { get; set; }
        [Display(Name = "Disable Grade Calculation")]
        public bool DisableGradeCalculation { get; set; }
        [Display(Name = "Disable Status Update")]
        public bool DisableStatusUpdate { get; set; }
        [Display(Name = "Expiry Date")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public System.DateTime? ExpiryDate { get; set; }
        [Display(Name = "Grade Dirty")]
        public bool GradeDirty { get; set; }
        [Display(Name = "Grade")]
        public System.Guid? GradeId { get; set; }
        [Display(Name = "Is Upgrade")]
        public bool IsUpgrade { get; set; }
        /// <summary>
        /// LearnerId, PathwayId and QualificationOfferedId each sit beside the object they
        /// identify. Setting one does not update the other.
        /// </summary>
        public System.Guid LearnerId { get; set; }
        public IxratraLearner Learner { get; set; }
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy HH:mm:ss}", ApplyFormatInEditMode = true)]
        public System.DateTime? Modified { get; set; }
        [Display(Name = "Modified User")]
        public string ModifiedUser { get; set; }
        public System.Guid? PathwayId { get; set; }
        public IxratraPathway Pathway {get;set;}
        [Display(Name = "Purchase Order")]
        public string PurchaseOrder { get; set; }
        [Display(Name = "QCA Earliest Cert Date")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public System.DateTime? QCAEarliestCertDate { get; set; }
        public System.Guid QualificationOfferedId { get; set; }
        public IxratraQualificationOffered QualificationOffered { get; set; }
        public System.Guid? QualificationRegistrationId { get; set; }
        [Display(Name = "Qualification Registration Status")]
        public System.Guid QualificationRegistrationStatusId { get; set; }
        public System.Guid? QualificationSetRegistrationId { get; set; }
        [Display(Name = "Reg Group Code")]
        public string RegGroupCode { get; set; }
        [Display(Name = "Registered", Description = "Date of the Qualification Registration")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public System.DateTime? RegistrationDate { get; set; }
        [Display(Name = "Request Full")]
        public bool RequestFull { get; set; }
        [Display(Name = "Snapshot Credit Achieved to Date")]
        public int? SnapshotCreditAchievedToDate { get; set; }
        public bool Transferred { get; set; }
        [Display(Name = "Transferred From")]
        public System.Guid? TransferredFromId { get; set; }
        [Display(Name = "Transferred On")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public System.DateTime? TransferredOn { get; set; }
        [Display(Name = "User Expiry Date")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public System.DateTime? UserExpiryDate { get; set; }
        public bool Withdrawn { get; set; }
        [Display(Name = "Withdrawn Date")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public System.DateTime? WithdrawnDate { get; set; }

        /// <summary>
        /// EntryRequirementsList reads this list. A setter that assigns null here makes that getter
        /// throw.
        /// </summary>
        public List<IxratraQualificationRegistrationQualificationEntryRequirement> QualificationRegistrationQualificationEntryRequirements { get; set; }
        /// <summary>
        /// Rebuilt on each read. Each entry becomes "requirement name: status", and the entries are
        /// joined by CRLF with no trailing break, as in the prerequisite summaries.
        /// </summary>
        public string EntryRequirementsList
        {
            get
            {
                string qualificationRegistrationQualificationEntryRequirements = string.Empty;
                // Reads EntryRequirementName through each item's QualificationEntryRequirement, so
                // an item whose QualificationEntryRequirement is null throws
                // NullReferenceException. Concatenation turns the status into its string form, and
                // a null status becomes empty.
                QualificationRegistrationQualificationEntryRequirements.ForEach(qrqer => { qualificationRegistrationQualificationEntryRequirements += qrqer.QualificationEntryRequirement.EntryRequirementName + ": " + qrqer.QualificationRegistrationQualificationEntryRequirementStatus + "\r\n"; });
                // The CRLF is trimmed only at the end, and only once, so the line breaks between
                // entries stay.
                if (qualificationRegistrationQualificationEntryRequirements.EndsWith("\r\n"))
                    qualificationRegistrationQualificationEntryRequirements = qualificationRegistrationQualificationEntryRequirements.Substring(0, qualificationRegistrationQualificationEntryRequirements.Length - 2);
                return qualificationRegistrationQualificationEntryRequirements;
            }
        }

        /// <summary>
        /// The constructor fills this with an empty holder whose own lists exist, so its summary
        /// getters return empty text rather than throwing.
        /// </summary>
        public IxratraQualificationRegistrationPrerequisites QualificationRegistrationPrerequisites { get; set; }

        #endregion
    }

    /// <summary>
    /// Holds the prerequisites for one registration, keyed by QualificationRegistrationId. Unlike
    /// IxratraQualificationPrerequisites, its summaries also show when each item was achieved or
    /// exempted.
    /// </summary>
    [Serializable()]
    public class IxratraQualificationRegistrationPrerequisites
    {
        /// <summary>
        /// The lists start empty for the same reason as in IxratraQualificationPrerequisites: the
        /// summary getters call ForEach on them directly.
        /// </summary>
        public IxratraQualificationRegistrationPrerequisites()
        {
            QualificationPrerequisiteQualifications = new List<DALVIDEX.Models.IxratraQualificationRegistrationPrerequisiteQualification>();
            QualificationPrerequisiteUnits = new List<IxratraQualificationRegistrationPrerequisiteUnit>();
        }

        [Display(Name = "Qualification Registration")]
        public Guid QualificationRegistrationId { get; set; }
        [Display(Name = "Qualification Pre-requisites")]
        public List<DALVIDEX.Models.IxratraQualificationRegistrationPrerequisiteQualification> QualificationPrerequisiteQualifications { get; set; }
        public string QualificationPrerequisiteQualificationsList
        {
            get
            {
                string qualificationPrerequisiteQualifications = string.Empty;
                // Each item becomes "code: title", then the achieved-on and exempted-on labels,
                // each followed by its date or by nothing when the value is null. In a
                // "dd/MM/yyyy" format string, "/" is replaced by the current culture's date
                // separator, so the output can vary by culture.
                QualificationPrerequisiteQualifications.ForEach(qpq => { qualificationPrerequisiteQualifications += qpq.PrerequisiteQualificationCode + ": " + qpq.PrerequisiteQualificationTitle + " Achived On: " + (qpq.AchievedOn.HasValue ? qpq.AchievedOn.Value.ToString("dd/MM/yyyy") : string.Empty) + " Exempted On: " + (qpq.ExemptedOn.HasValue ? qpq.ExemptedOn.Value.ToString("dd/MM/yyyy") : string.Empty) + "\r\n"; });
                // As in the other summaries, this removes only the CRLF after the last item. An
                // empty list gives an empty string.
                if (qualificationPrerequisiteQualifications.EndsWith("\r\n"))
                    qualificationPrerequisiteQualifications = qualificationPrerequisiteQualifications.Substring(0, qualificationPrerequisiteQualifications.Length - 2);

                return qualificationPrerequisiteQualifications;
            }
        }
        [Display(Name = "Unit Pre-requisites")]
        public List<IxratraQualificationRegistrationPrerequisiteUnit> QualificationPrerequisiteUnits { get; set; }
        public string QualificationPrerequisiteUnitsList
        {
            get
            {
                string qualificationPrerequisiteUnits = string.Empty;
                // Builds the same shape as the qualification summary, using each unit's code,
                // title, AchievedOn and ExemptedOn.
                QualificationPrerequisiteUnits.ForEach(qpu => { qualificationPrerequisiteUnits += qpu.PrerequisiteUnitCode + ": " + qpu.PrerequisiteUnitTitle + " Achived On: " + (qpu.AchievedOn.HasValue ? qpu.AchievedOn.Value.ToString("dd/MM/yyyy") : string.Empty) + " Exempted On: " + (qpu.ExemptedOn.HasValue ? qpu.ExemptedOn.Value.ToString("dd/MM/yyyy") : string.Empty) + "\r\n"; });
                if (qualificationPrerequisiteUnits.EndsWith("\r\n"))
                    qualificationPrerequisiteUnits = qualificationPrerequisiteUnits.Substring(0, qualificationPrerequisiteUnits.Length - 2);

                return qualificationPrerequisiteUnits;
            }
        }
    }

    /// <summary>
    /// PrerequisiteUnitCode, PrerequisiteUnitTitle, AchievedOn and ExemptedOn are read by
    /// QualificationPrerequisiteUnitsList but not declared here, so they come from
    /// IxratraRegistrationPrerequisiteUnitBase. This class adds only the Guids that tie the unit to
    /// a prerequisite and to its exemption records.
    /// </summary>
    [Serializable()]
    public class IxratraQualificationRegistrationPrerequisiteUnit : IxratraRegistrationPrerequisiteUnitBase
    {
        #region Properties

        [Display(Name = "Qualification Pre-requisite")]
        public System.Guid QualificationPrerequisiteUnitId { get; set; }
        /// <summary>
        /// Both exemption ids are nullable, so a unit can have neither, either one, or both set.
        /// </summary>
        public System.Guid? QualificationRegistrationPrerequisiteUnitExemptionId { get; set; }
        public System.Guid? QualificationPrerequisiteUnitExemptionId { get; set; }

        #endregion
    }
}
