/*
 * Declares three enums for audience metadata: education level, gender and marital status. Each
 * starts with Unknown, which is value zero and so the default.
 */
using System;

namespace AdColony {
    public enum AdMetadataEducationLevelType {
        Unknown,
        GradeSchool,
        SomeHighSchool,
        HighSchool,
        SomeCollege,
        AssociateDegree,
        BachelorDegree,
        GraduateDegree
    }

    public enum AdMetadataGenderType {
        Unknown,
        Male,
        Female
    }

    public enum AdMetadataMaritalStatusType {
        Unknown,
        Single,
        Married
    }
}
